// Stand-in for Unity's UI components Image and Text: they hold what a screen would show.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        private float fill = 1;

        public Sprite sprite;

        /// <summary>Clamped to 0..1, as in Unity.</summary>
        public float fillAmount
        {
            get { return fill; }
            set { fill = value < 0 ? 0 : value > 1 ? 1 : value; }
        }

        /// <summary>No pixels here: the size is the sprite's own already.</summary>
        public void SetNativeSize()
        {
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

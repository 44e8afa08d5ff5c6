/*
 * Toggles all game sound. The saved "Volume" pref, where 1 means muted, sets AudioListener.volume
 * and the button sprite, and ChangeKeyVoulume flips the pref before applying it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Volume : MonoBehaviour {

    [SerializeField]
    private Sprite[] volume;

    private int on = 1;
	// Use this for initialization
	void Start () {
        GetComponent<Image>().sprite = volume[on];
        if (!PlayerPrefs.HasKey("Volume"))
        {
            PlayerPrefs.SetInt("Volume", 0);
        }
        ChangeVolume();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ChangeVolume()
    {
        if (PlayerPrefs.GetInt("Volume") == 1)
        {
            on = 0;
        }
        else if (PlayerPrefs.GetInt("Volume") == 0)
        {
            on = 1;
        }
        // on is used as both the listener volume and the sprite index, so muted gives 0 for both.
        AudioListener.volume = on;
        GetComponent<Image>().sprite = volume[on];
    }

    public void ChangeKeyVoulume()
    {
        if (PlayerPrefs.GetInt("Volume")==1)
        {
            PlayerPrefs.SetInt("Volume", 0);
        }
        else if (PlayerPrefs.GetInt("Volume") == 0)
        {
            PlayerPrefs.SetInt("Volume", 1);
        }
        ChangeVolume();
    }
}

// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour): only the members that the game's scripts call, run by the loop in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        /// <summary>False for null and for a destroyed object, as in Unity.</summary>
        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed && (!(o is Component c) || c.gameObject);
        }

        public static void Destroy(Object obj, float t = 0)
        {
            Engine.Doom(obj, t);
        }

        /// <summary>Keeps the object (a component's GameObject too) across scene loads.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? ((Component)target).gameObject;
            g.kept = true;
        }

        /// <summary>Clones a GameObject with its components at the given place.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Unlike Unity's Instantiate, which also clones a lone component and copies the child
            // objects, this takes only a GameObject, gives the copy none of the source's children
            // and leaves it active even when the source is inactive.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Each component is a memberwise copy, so a list or array field stays shared with the
            // source, whereas Unity copies serialized fields into the clone.
            foreach (Component c in source.components)
            {
                if (!(c is Transform))
                    copy.Attach(c.Clone());
            }
            Engine.Awaken(copy);
            return copy;
        }

        public override string ToString()
        {
            return name;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        private bool active = true;

        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws for a tag not defined
        /// in the project.
        /// </summary>
        public string tag = "Untagged";

        public readonly Transform transform;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            Engine.Objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            if (value)
                Engine.Awaken(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T t)
                    return t;
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            return components.Find(type.IsInstanceOfType);
        }

        public T[] GetComponents<T>()
        {
            List<T> all = new List<T>();
            foreach (Component c in components)
            {
                if (c is T t)
                    all.Add(t);
            }
            return all.ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            Attach(c);
            Engine.Awaken(this);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        /// <summary>The first active object with this name, or null.</summary>
        public static GameObject Find(string name)
        {
            return Engine.Objects.Find(g => g.name == name && g.activeInHierarchy);
        }

        /// <summary>The first active object with this tag, or null.</summary>
        public static GameObject FindWithTag(string tag)
        {
            return Engine.Objects.Find(g => g.tag == tag && g.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindWithTag(tag);
        }
    }

    public class Component : Object
    {
        internal bool awoken;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component Clone()
        {
            Component c = (Component)MemberwiseClone();
            c.awoken = c.started = false;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>Runs the routine to its first yield now; the loop resumes it later.</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Engine.Start(this, routine);
            return new Coroutine();
        }
    }

    public sealed class Coroutine
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}

// Stand-in for Unity's assets and built-in components that the game's scripts touch: audio (prints
// what plays), art placeholders, renderer, colliders, a rigidbody that the loop moves by its
// velocity, animator. Only the members that the scripts call.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        public void Play()
        {
            Console.WriteLine("sound: " + clip);
        }

        public void PlayOneShot(AudioClip shot)
        {
            Console.WriteLine("sound: " + shot);
        }
    }

    /// <summary>A named placeholder for a picture.</summary>
    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }
    }

    /// <summary>A named placeholder for a material; its one property is its color.</summary>
    public class Material : Object
    {
        public Color color;

        public Material(string name)
        {
            this.name = name;
        }

        public void CopyPropertiesFromMaterial(Material mat)
        {
            color = mat.color;
        }
    }

    public class Renderer : Component
    {
        public Material[] materials = new Material[0];

        public Material material
        {
            get { return materials[0]; }
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class MeshCollider : Collider
    {
    }

    public class WheelCollider : Collider
    {
        public float suspensionDistance = 0.3f;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>A force over one step on a body of mass 1: the velocity changes by force * deltaTime.</summary>
        public void AddForce(Vector3 force)
        {
            velocity += force * Time.deltaTime;
        }
    }

    public class Collision
    {
    }

    public class Animator : Behaviour
    {
    }
}

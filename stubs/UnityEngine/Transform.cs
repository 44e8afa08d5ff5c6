// Stand-in for Unity's Transform, Vector3 and Quaternion: plain 3D math, children move with their
// parent; only the members that the game's scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get; private set; }

        public Vector3 position
        {
            // Position and rotation ignore localScale here, so a scaled parent does not stretch
            // its children's world positions as it does in Unity.
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        public Vector3 right
        {
            get { return rotation * Vector3.right; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        /// <summary>Moves this under the new parent (or to the root), keeping its world place.</summary>
        public void SetParent(Transform newParent)
        {
            // Only position and rotation are restored after the move; Unity's SetParent, which
            // keeps the world place by default, also adjusts localScale.
            Vector3 p = position;
            Quaternion r = rotation;
            if (parent != null)
                parent.children.Remove(this);
            parent = newParent;
            if (parent != null)
                parent.children.Add(this);
            position = p;
            rotation = r;
        }

        public Transform GetChild(int index)
        {
            // An index out of range throws the list's ArgumentOutOfRangeException here, where
            // Unity throws its own UnityException.
            return children[index];
        }

        public void DetachChildren()
        {
            foreach (Transform child in children.ToArray())
                child.SetParent(null);
        }

        public void LookAt(Vector3 worldPosition)
        {
            rotation = Quaternion.LookRotation(worldPosition - position);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 right { get { return new Vector3(1, 0, 0); } }

        public float magnitude
        {
            get { return MathF.Sqrt(x * x + y * y + z * z); }
        }

        public static float Dot(Vector3 a, Vector3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        /// <summary>Steps from current toward target by at most maxDistanceDelta, landing on it exactly.</summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float m = d.magnitude;
            if (m <= maxDistanceDelta || m == 0)
                return target;
            return current + d / m * maxDistanceDelta;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        /// <summary>Equal when closer than 1e-5, as in Unity.</summary>
        public static bool operator ==(Vector3 a, Vector3 b) { Vector3 d = a - b; return Dot(d, d) < 1e-10f; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

        public override bool Equals(object other) { return other is Vector3 v && this == v; }
        public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        private static Quaternion AngleAxis(float degrees, Vector3 axis)
        {
            float h = degrees * MathF.PI / 360;
            return new Quaternion(axis.x * MathF.Sin(h), axis.y * MathF.Sin(h), axis.z * MathF.Sin(h), MathF.Cos(h));
        }

        /// <summary>Degrees about z, then x, then y, as in Unity.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
        }

        /// <summary>The rotation whose forward is the given direction, kept upright.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            float m = forward.magnitude;
            if (m == 0)
                return identity;
            float yaw = MathF.Atan2(forward.x, forward.z) * 180 / MathF.PI;
            float pitch = -MathF.Asin(forward.y / m) * 180 / MathF.PI;
            return Euler(pitch, yaw, 0);
        }

        public static Quaternion Inverse(Quaternion q)
        {
            return new Quaternion(-q.x, -q.y, -q.z, q.w);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(r.x, r.y, r.z);
        }
    }
}

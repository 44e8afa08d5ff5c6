/*
 * Serializable minimum and maximum pairs, one for floats and one for integers; nothing here checks
 * that Minimum is at most Maximum.
 */
using UnityEngine;
using System;

namespace DigitalRuby.PyroParticles
{
    [System.Serializable]
    public struct RangeOfFloats
    {
        public float Minimum;
        public float Maximum;
    }

    [System.Serializable]
    public struct RangeOfIntegers
    {
        public int Minimum;
        public int Maximum;
    }
}

/*
 * Declares the fire projectile collision callback, which takes a position, and a per-object
 * collision handler.
 */
using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    public delegate void FireProjectileCollisionDelegate(FireProjectileScript script, Vector3 pos);

    public interface ICollisionHandler
    {
        void HandleCollision(GameObject obj, Collision c);
    }
}

/*
 * Declares the callback type for a meteor collision, given the swarm and meteor.
 */
using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    public delegate void MeteorSwarmCollisionDelegate(MeteorSwarmScript script, GameObject meteor);
}

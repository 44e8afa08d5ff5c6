// Stand-in for the particle pack's scripts that the game's PyroParticles delegates name.
using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    public class FireProjectileScript : MonoBehaviour
    {
    }

    public class MeteorSwarmScript : MonoBehaviour
    {
    }
}

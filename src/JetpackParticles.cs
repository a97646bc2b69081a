/*
 * Holds the two flame particle systems that JetpackController plays on a jump.
 */
using UnityEngine;

public class JetpackParticles : MonoBehaviour
{
    public ParticleSystem LeftFlame;
    public ParticleSystem RightFlame;
}

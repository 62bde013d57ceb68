/*
 * Exposes two public methods, each playing one assigned clip: a crack and a thud.
 */
using UnityEngine;

public class FallingBeamAudio : MonoBehaviour
{
    public AudioSource Crack;
    public AudioSource Thud;

    public void PlayCrack()
    {
        Crack.Play();
    }
    public void PlayThud()
    {
        Thud.Play();
    }
  
}

/*
 * Holds the cannon's audio sources for other scripts: the aim script plays reload and the ball hit
 * check plays defaultHit.
 */
using UnityEngine;

public class CannonAudioControl : MonoBehaviour
{
    #region Variables
    public AudioSource fire;
    public AudioSource fire2;
    public AudioSource blast;

    public AudioSource wheel;
    public AudioSource reload;
    public AudioSource defaultHit;
    public AudioSource powerUp;
    #endregion
}

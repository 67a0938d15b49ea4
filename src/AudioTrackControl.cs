/*
 * Plays one of two music tracks and mutes or unmutes both from the saved TR setting. Start plays
 * the game-over track on the "Cannon Selection" scene and the gameplay track on any other scene. A
 * lost ball switches from gameplay to game-over music two seconds later, unless
 * CannonDestroy.isEnemyWeak is set. ToggleTrack saves the toggle and applies the volumes at once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AudioTrackControl : MonoBehaviour
{
    #region Variables

    [SerializeField]
    private AudioSource gamePlayTrack;
    [SerializeField]
    private AudioSource gameOverTrack;
    #endregion

    #region Unity Functions

    void OnEnable()
    {
        GameManager.OnPlayerBallOut += PlayGameOver;
    }
    void OnDisable()
    {
        GameManager.OnPlayerBallOut -= PlayGameOver;
    }
    void Start()
    {
        // Unpauses all audio globally before a track starts.
        AudioListener.pause = false;
        TrackOnOff();
        if (Application.loadedLevelName == "Cannon Selection")
        {
            gameOverTrack.Play();
        }
        else
        {
            gamePlayTrack.Play();
        }

    }

	#endregion

    #region Private Methodes
    private void PlayGameOver()
    {
        if (!CannonDestroy.isEnemyWeak)
        {
            StartCoroutine(AudioGameOverPlay());
        }
    }
    IEnumerator AudioGameOverPlay()
    {
        yield return new WaitForSeconds(2f);
        gamePlayTrack.Stop();
        gameOverTrack.Play();
    }
	#endregion

    #region Public Methods
    public void ToggleTrack(Toggle toggle)
    {
        if (toggle.isOn)
        {
            EncryptedPlayerPrefs.SetInt("TR", 1);
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("TR", 0);
        }
        TrackOnOff();
    }
    /// <summary>
    /// A TR value of 1, which is saved when the toggle is on, silences both tracks; any other value
    /// plays them at full volume.
    /// </summary>
    private void TrackOnOff()
    {
        if (EncryptedPlayerPrefs.GetInt("TR") == 1)
        {
            gamePlayTrack.volume = 0;
            gameOverTrack.volume = 0;
        }
        else
        {
            gamePlayTrack.volume = 1;
            gameOverTrack.volume = 1;
        }
    }
	#endregion
}

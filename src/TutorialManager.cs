/*
 * Shows a tap-and-release tutorial panel, the parent of tapIcon, after a game has just loaded,
 * driven by GameManager events. Gameplay start shows the panel. The first aim start slows time and
 * plays "RELEASE". Later aims, wins, ball-outs and pauses restore time, play "GO" and hide the
 * panel.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TutorialManager : MonoBehaviour
{
    [SerializeField] private GameObject tapIcon, tapText, releaseText;
    [SerializeField] private Animator anim;

    private void OnEnable()
    {
        GameManager.OnPlayerAimStart += TryTutorial;
        GameManager.OnPlayerBallWin += QuitTutorial;
        GameManager.OnGamePlayStart += ShowTutorial;
        GameManager.OnPlayerBallOut += QuitTutorial;
        GameManager.OnGamePaused += QuitTutorial;
    }

    private void OnDisable()
    {
        GameManager.OnPlayerAimStart -= TryTutorial;
        GameManager.OnPlayerBallWin -= QuitTutorial;
        GameManager.OnGamePlayStart -= ShowTutorial;
        GameManager.OnPlayerBallOut -= QuitTutorial;
        GameManager.OnGamePaused -= QuitTutorial;
    }

    void ShowTutorial()
    {
        if (Persistent.justLoadedGame)
            tapIcon.transform.parent.gameObject.SetActive(true);
    }

    void TryTutorial()
    {
        if (Persistent.justLoadedGame)
        {
            // Clearing the flag makes the slowed release step happen once, so the next aim start
            // falls through to QuitTutorial.
            Persistent.justLoadedGame = false;

            Time.timeScale = 0.5f;
            anim.SetTrigger("RELEASE");
        }
        else
            QuitTutorial();
    }

    void QuitTutorial()
    {
        StartCoroutine(QuitAnim());
    }

    IEnumerator QuitAnim()
    {
        // Runs only while the panel is shown. Otherwise the coroutine ends at once and leaves time
        // scale untouched.
        if (tapIcon.transform.parent.gameObject.activeSelf)
        {
            Time.timeScale = 1;
            anim.SetTrigger("GO");

            yield return new WaitForSeconds(1f);
            tapIcon.transform.parent.gameObject.SetActive(false);
        }
    }
}

/*
 * Decides whether a fired ball wins or misses, and cleans the ball up afterwards. Touching an
 * Enemy-tagged object raises PlayerWin. The first other visible hit, or the ball leaving the
 * camera's trigger, starts a one-second check that raises PlayerMiss unless a win arrived in that
 * time. The static flags are shared by all balls and reset whenever a ball starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CannonBallHitCheck : MonoBehaviour
{
    /// <summary>
    /// Set by either outcome; an enemy hit raises PlayerWin only while this flag is false.
    /// </summary>
    public static bool isLose = false;
    private bool isWin;
    public static bool hasShaken;
    private bool isFirstHit;
    private Rigidbody rb;
    #region Unity Functions 
    void OnEnable()
    {
        GameManager.OnPlayerBallWin += GameManager_OnPlayerBallWin;
    }
    void OnDisable()
    {
        GameManager.OnPlayerBallWin -= GameManager_OnPlayerBallWin;
    }

    /// <summary>
    /// Any won-ball event counts as a win here too, so a pending LoseCheck reports no miss.
    /// </summary>
    void GameManager_OnPlayerBallWin()
    {
        isWin = true;
    }
    IEnumerator Start()
    {
        isWin = false;
        isLose = false;
        hasShaken = false;
        isFirstHit = true;
        rb = GetComponent<Rigidbody>();
        // Self-destruction is scheduled only after the ball starts moving, and it comes seven
        // seconds later.
        while (rb.velocity == Vector3.zero)
        {
            yield return null;
        }
        Destroy(gameObject, 7);
    }

    private void OnCollisionEnter(Collision col)
    {
        Renderer ren = GetComponentInChildren<Renderer>();
        // Hits that happen while this renderer is off-screen are ignored.
        if (ren.isVisible)
        {
            transform.SetParent(null);
            switch (col.gameObject.tag)
            {
                case "Enemy":
                    if (!isLose)
                    {
                        isWin = true;
                        isLose = true;
                        GameManager.PlayerWin();
                    }
                    Destroy(gameObject);
                    break;
                default:
                    // Only the first non-enemy hit of an undecided ball starts the miss check.
                    // Later hits hide the ball's renderers, trails and particle emission and turn
                    // off its colliders instead.
                    if (isFirstHit && !isWin && !isLose)
                    {
                        isFirstHit = false;
                        StartCoroutine(LoseCheck(true));
                    }
                    else
                    {
                        Renderer[] rens = GetComponentsInChildren<Renderer>();
                        foreach (Renderer rendr in rens)
                        {
                            rendr.enabled = false;
                            if (rendr.GetComponent<TrailRenderer>())
                            {
                                rendr.GetComponent<TrailRenderer>().enabled = false;
                            }
                            if (rendr.GetComponent<ParticleSystem>())
                            {
                                rendr.GetComponent<ParticleSystem>().enableEmission = false;
                            }
                        }
                        Collider[] cols = GetComponentsInChildren<Collider>();
                        foreach (Collider collider in cols)
                        {
                            collider.enabled = false;
                        }
                    }
                    break;
            }

            GetComponent<Collider>().enabled = false;
            // hasShaken is static, so the camera shakes once until the next ball starts.
            if (!hasShaken)
            {
                hasShaken = true;
                iTween.ShakePosition(Camera.main.gameObject, new Vector3(0.01f, 0.01f, 0.01f), 0.2f);
            }
            if (GetComponentInChildren<ParticleSystem>() != null)
            {
                // Detaching the particle system lets its effect outlive the ball.
                GetComponentInChildren<ParticleSystem>().transform.SetParent(null);
            }
        }
    }

    IEnumerator LoseCheck(bool willPlayAudio)
    {
        Renderer ren = GetComponentInChildren<Renderer>();
        if (EncryptedPlayerPrefs.GetInt("FX") == 0 && willPlayAudio)
        {
            // The hit sound comes from the CannonAudioControl on the root of the Player-tagged
            // object.
            if (!ren || (ren && ren.isVisible))
            {
                GameObject player = GameObject.FindGameObjectWithTag("Player");
                CannonAudioControl cac = player.transform.root.GetComponent<CannonAudioControl>();
                if (cac)
                {
                    cac.defaultHit.Play();
                }
                
            }
        }
        yield return new WaitForSeconds(1f);
        // The one-second wait gives a win time to arrive before a miss is raised.
        if (!isWin)
        {
            isLose = true;
            isWin = true;
            GameManager.PlayerMiss();
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// A ball leaving the camera's trigger starts the same miss check, but without sound.
    /// </summary>
    private void OnTriggerExit(Collider col)
	{
		switch (col.gameObject.tag)
		{
		case "MainCamera":
			StartCoroutine(LoseCheck(false));
			break;
		}
	}
    #endregion
}

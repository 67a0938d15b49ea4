/*
 * Turns mouse input into aiming and firing for the cannon. A press starts an aim: the reload sound
 * plays, the aim event is raised and the trajectory is shown. Holding the button keeps the
 * animator's AIM flag set. Releasing the button, or the Aim Down state starting a transition,
 * fires through CannonFire. A won ball stops aiming until the ball is reset, and a lost ball
 * freezes the animator unless the enemy is weak.
 */
using UnityEngine;

public class CannonAimControl : MonoBehaviour
{
    #region Variables

    [SerializeField]
     private Animator anim;
    [SerializeField]
    private GameObject trajectory;
    /// <summary>
    /// Start wraps the animator's controller in this override so that the Idle clip's frame rate
    /// can be set when the cannon fires.
    /// </summary>
    private AnimatorOverrideController overrideController;
    /// <summary>
    /// A value of -1 means no press has been recorded since the last reset.
    /// </summary>
    private float clickTime;
    private AnimatorStateInfo state;
    private CannonFire cannonFire;
    private bool canAim = true;
    #endregion
    #region Unity Functions
    void OnEnable()
    {
        GameManager.OnPlayerBallWin += ResetAim;
        GameManager.OnPlayerBallOut += DisableAnimator;
        GameManager.OnPlayerBallReset += EnableClick;
    }
    void OnDisable()
    {
        GameManager.OnPlayerBallWin -= ResetAim;
        GameManager.OnPlayerBallOut -= DisableAnimator;
        GameManager.OnPlayerBallReset -= EnableClick;
    }
    void Start()
    {
        clickTime = -1;
        overrideController = new AnimatorOverrideController();
        overrideController.runtimeAnimatorController = anim.runtimeAnimatorController;
        anim.runtimeAnimatorController = overrideController;
        canAim = true;
        cannonFire = GetComponent<CannonFire>();
        anim.enabled = true;
    }
	#endregion

    # region Private Func

    private void EnableClick()
    {
        canAim = true;
        clickTime = -1;
    }

    /// <summary>
    /// On a lost ball the animator freezes, unless CannonDestroy.isEnemyWeak is set; in that case
    /// the player is reset, play is allowed again and the aim is lowered.
    /// </summary>
    private void DisableAnimator()
    {
        if (!CannonDestroy.isEnemyWeak)
        {
            anim.enabled = false;
        }
        else
        {
            GameManager.PlayerReset();
            CannonMemory.canPlay = true;
            anim.SetBool("AIM", false);
        }
    }

    void Update()
    {
        if (CannonMemory.canPlay && !CannonMemory.pointerOnUI)
        {
            state = anim.GetCurrentAnimatorStateInfo(0);
            if (canAim)
            {
                if (anim.enabled)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        // The reload sound needs effects on (FX 0) and a GolaCount above zero.
                        if (EncryptedPlayerPrefs.GetInt("FX") == 0 && cannonFire.GolaCount > 0)
                        {
                            GetComponent<CannonAudioControl>().reload.Play();
                        }
                        clickTime = Time.time;
                        GameManager.PlayerAimStart();
                        if (trajectory)
                        {
                            trajectory.SetActive(true);
                        }
                    }
                    // Reaching a transition out of Aim Down fires even while the button is still
                    // held.
                    if (Input.GetMouseButtonUp(0) ||
                        (state.IsName("Base Layer.Aim Down") &&
                        anim.IsInTransition(0)))
                    {
                        // A release with no recorded press only lowers the aim; this happens, for
                        // example, when the press came while the pointer was over UI.
                        if (clickTime != -1)
                        {
                            overrideController["Idle"].frameRate = 30;
                            GetComponent<CannonFire>().Fire();
                            if (trajectory)
                            {
                                trajectory.SetActive(false);
                            }
                        }
                        else
                        {
                            anim.SetBool("AIM", false);
                        }
                    }


                    else if (Input.GetMouseButton(0) && clickTime != -1)
                    {
                        anim.SetBool("AIM", true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Stops aiming after a win until EnableClick runs on the next ball reset, and sets the
    /// animation speed back to normal.
    /// </summary>
    private void ResetAim()
    {
        anim.speed = 1;
        anim.SetBool("AIM", false);
        canAim = false;
    }
	#endregion
}

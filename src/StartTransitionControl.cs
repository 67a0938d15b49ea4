/*
 * When game-play starts, sets the animator's COME flag and turns this object off half a second
 * later.
 */
using System.Collections;
using UnityEngine;

public class StartTransitionControl : MonoBehaviour
{
    #region Inspector Variables

    [SerializeField]
    Animator anim;

    #endregion

    void OnEnable()
    {
        GameManager.OnGamePlayStart += Transit;
    }

    void OnDisable()
    {
        GameManager.OnGamePlayStart -= Transit;
    }

    void Transit()
    {
        anim.SetBool("COME", true);
        StartCoroutine(Die());
    }

    IEnumerator Die()
    {
        // Deactivation waits half a second after COME is set, so the animation plays for that long
        // first.
        yield return new WaitForSeconds(0.5f);

        gameObject.SetActive(false);
    }
}

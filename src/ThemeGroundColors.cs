/*
 * Spawns the selected theme's ground prefab as a child of this object. It does this right away at
 * start when the home screen will not be shown, and otherwise half a second after game-play
 * starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ThemeGroundColors : MonoBehaviour
{
    #region Inspector Variables

    [SerializeField]
    GameObject[] grounds;

    #endregion

    void OnEnable()
    {
        GameManager.OnGamePlayStart += YieldGround;
    }

    void OnDisable()
    {
        GameManager.OnGamePlayStart -= YieldGround;
    }

    void Start()
    {
        if (!CannonMemory.willShowHomeScreen)
            MakeGround();
    }

    void YieldGround()
    {
        StartCoroutine(MGround());
    }

    IEnumerator MGround()
    {
        yield return new WaitForSeconds(0.5f);
        MakeGround();
    }

    void MakeGround()
    {
        // The grounds array is indexed by ThemeSelector.selectedTheme, so it needs one entry per
        // theme. After parenting, the local position is reset so the ground sits at this object's
        // origin.
        var go = Instantiate(grounds[ThemeSelector.selectedTheme], Vector3.zero, Quaternion.Euler(270, 0, 0)) as GameObject;
        go.transform.SetParent(transform);
        go.transform.localPosition = Vector3.zero;
    }
}

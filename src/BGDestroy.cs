/*
 * Destroys a background piece once the camera is 16 or more units past it along z. The check runs
 * only when GameManager raises OnPlayerBallWin.
 */
using UnityEngine;

public class BGDestroy : MonoBehaviour
{
    private float zDistance;

    #region Unity Functions

    void OnEnable()
    {
        GameManager.OnPlayerBallWin += DestroyIfPassed;
    }

    void OnDisable()
    {
        GameManager.OnPlayerBallWin -= DestroyIfPassed;
    }
    void Start()
    {
        zDistance = 0;
    }

	#endregion

    #region Private Functions

    private void DestroyIfPassed()
    {
        zDistance = Camera.main.transform.position.z - transform.position.z;

        // Example: with the camera at z 40 and the piece at z 20 the distance is 20, so the piece
        // is destroyed.
        if (zDistance >= 16)
        {
            Destroy(gameObject);
        }

    }

    #endregion
}

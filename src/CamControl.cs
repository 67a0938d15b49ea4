/*
 * Moves the camera along z to keep a fixed distance from the current cannon. The offset is
 * recorded when a cannon is instantiated. Following starts on a won ball, and from then on z eases
 * toward the cannon while x and y stay where they were when following began.
 */
using UnityEngine;


public class CamControl : MonoBehaviour
{
    #region Variables

    Transform myTransform;
    GameObject player;
    float offsetZ, camZ;
    bool canFollow;
    Vector3 currentPosition, targetPosition;
	#endregion
    #region Unity Functions

    void OnEnable()
    {
        GameManager.OnPlayerBallWin += FollowPlayer;
        GameManager.OnCannonInstantiate += OnCannonInstantiate;
    }
    void OnDisable()
    {
        GameManager.OnPlayerBallWin -= FollowPlayer;
        GameManager.OnCannonInstantiate -= OnCannonInstantiate;
    }

    void Start()
    {
        myTransform = transform;
    }

    private void FollowPlayer()
    {
        canFollow = true;
        camZ = myTransform.position.z;
        // Records the x and y values that every later FixedUpdate keeps.
        currentPosition = myTransform.position;
    }

    private void OnCannonInstantiate(GameObject cannonGO)
    {
        player = cannonGO;
        offsetZ = transform.position.z - player.transform.position.z;
    }

    void FixedUpdate()
    {
        if (player && canFollow)
        {
            targetPosition = player.transform.position;
            targetPosition.z += offsetZ;
            // With deltaTime 0.02 the factor is 0.1, so each step closes a tenth of the remaining
            // gap.
            camZ = Mathf.Lerp(camZ, targetPosition.z, Time.deltaTime * 5);
            currentPosition.z = camZ;
            myTransform.position = currentPosition;
        }
    }
	#endregion
}

/*
 * At start, spawns a shell at each transform's position and rotation and pushes it forward with an
 * impulse equal to the player cannon's shellForce. An empty array fires nothing.
 */
using UnityEngine;

public class TankMultiShot : MonoBehaviour
{
    public Transform[] transforms;
    public GameObject shell;
    private GameObject shellGO;
    private Rigidbody shellRB;
    private float myvel;
    // Start is called before the first frame update
    void Start()
    {
        myvel = GameObject.FindGameObjectWithTag("Player").GetComponent<CannonFire>().shellForce;

        foreach (var item in transforms)
        {
            shellGO = Instantiate(shell, item.position, item.rotation) as GameObject;
            shellRB = shellGO.GetComponent<Rigidbody>();
            // The force is relative to the shell's local z, so each shell flies along its spawn
            // transform's forward direction.
            shellRB.AddRelativeForce(0.0f, 0.0f, myvel, ForceMode.Impulse);
        }

    }
}

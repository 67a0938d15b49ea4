/*
 * At start, fires two shells, one from the first transform and one from the second. Each gets an
 * impulse along its own forward axis equal to the player cannon's shellForce.
 */
using UnityEngine;

public class Tank3SpecialBullet : MonoBehaviour
{
    public Transform first;
    public Transform second;
    public GameObject shell;
    private GameObject shellGO;
    private Rigidbody shellRB;
    private float myvel;
    // Start is called before the first frame update
    void Start()
    {
        // Needs an object tagged "Player" that carries CannonFire. Its shellForce is read once and
        // shared by both shells.
        myvel = GameObject.FindGameObjectWithTag("Player").GetComponent<CannonFire>().shellForce;
        shellGO = Instantiate(shell, first.position, first.rotation) as GameObject;
        shellRB = shellGO.GetComponent<Rigidbody>();
        shellRB.AddRelativeForce(0.0f, 0.0f, myvel, ForceMode.Impulse);
        shellGO = Instantiate(shell, second.position, second.rotation) as GameObject;
        shellRB = shellGO.GetComponent<Rigidbody>();
        shellRB.AddRelativeForce(0.0f, 0.0f, myvel, ForceMode.Impulse);
    }
}

/*
 * Each physics step turns the body toward its velocity and, when flagged, spins it about its local
 * forward axis.
 */
using UnityEngine;

public class GolaRotation : MonoBehaviour {

	[SerializeField] bool willRotate;

	private Transform myTransform;
	private Rigidbody rb;

	void Awake(){
		myTransform	= transform;
		rb 			= GetComponent<Rigidbody>();
	}

	void FixedUpdate(){
		myTransform.LookAt(myTransform.position + rb.velocity);
		if (willRotate)
			rb.AddRelativeTorque(0, 0, 300);
	}
}

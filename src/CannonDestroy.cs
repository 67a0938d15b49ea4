/*
 * Breaks the cannon apart when a collider tagged "Enemy Bullet" enters its trigger: each child
 * rigidbody is freed, pushed by a small explosion and spun, and then sound, camera shake and a
 * blast effect play. It also holds the static isEnemyWeak flag, which Start clears and which is
 * set whenever GameManager raises OnBonus.
 */
using UnityEngine;

public class CannonDestroy : MonoBehaviour
{
	[SerializeField]
	private GameObject cannonBlastEffect;

	public static bool isEnemyWeak = false;

	private void OnEnable ()
	{
		GameManager.OnBonus += MakeEnemyWeak;
	}

	private void OnDisable ()
	{
		GameManager.OnBonus -= MakeEnemyWeak;
	}

	private void Start ()
	{
		isEnemyWeak = false;
	}

	private void OnTriggerEnter (Collider col)
	{
		switch (col.gameObject.tag) {
		case "Enemy Bullet":
			Rigidbody[] rbs = GetComponentsInChildren<Rigidbody> ();

			foreach (Rigidbody rb in rbs) {
				// Each piece gets its collider and physics back and leaves the hierarchy, so it
				// tumbles on its own.
				rb.GetComponent<Collider> ().enabled = true;
				rb.isKinematic = false;
				rb.transform.SetParent (null);

				Vector3 explosionPos = new Vector3 (rb.transform.position.x + Random.Range (-0.1f, 0.1f), 
					rb.transform.position.y + Random.Range (-0.1f, -0.2f), 
					rb.transform.position.z + Random.Range (-0.15f, 0.1f));
				rb.AddExplosionForce (50f, explosionPos, 1f);
				rb.AddRelativeTorque (Random.Range (-100f, 100f), Random.Range (-100f, 100f), Random.Range (-100f, 100f));	

				// The pieces were unparented above, so removing the cannon root after 10 seconds
				// leaves them in the scene.
				Destroy (gameObject, 10f);
			}

			//Sound for cannon destruction
			if (EncryptedPlayerPrefs.GetInt ("FX") == 0) {
				GetComponent<CannonAudioControl> ().blast.Play ();
			}
			
			iTween.ShakePosition (Camera.main.gameObject, new Vector3 (0.01f, 0.01f, 0.01f), 0.2f);

			//Play blast effect
			Instantiate (cannonBlastEffect, transform.position, Quaternion.identity);

			break;
		}
	}

	private void DestroyGO (GameObject go)
	{
		Destroy (go);
		Debug.Log (go);
	}

	//Make the enemy weak
	private void MakeEnemyWeak ()
	{
		isEnemyWeak = true;
	}
}

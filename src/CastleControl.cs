/*
 * Blows the castle apart on its first GameManager OnPlayerBallWin. Each child rigidbody is freed,
 * pushed, spun and made non-colliding, then faded to transparent and destroyed, while camera
 * shake, sound and a blast effect play. Any later win event removes the object at once.
 */
using UnityEngine;

public class CastleControl : MonoBehaviour
{
	[SerializeField]
	private AudioSource castleBlast;

	[SerializeField]
	private GameObject castleBlastEffect;

	private int blastCount;

	private void OnEnable ()
	{
		GameManager.OnPlayerBallWin += DestroyBoforce;
	}

	private void OnDisable ()
	{
		GameManager.OnPlayerBallWin -= DestroyBoforce;
	}
	
	private void DestroyBoforce ()
	{
		blastCount++;

		if (blastCount == 1) {
			Rigidbody[] rbs = GetComponentsInChildren<Rigidbody> ();

			foreach (Rigidbody rb in rbs) {
				rb.isKinematic = false;
				rb.transform.SetParent (null);

				Vector3 explosionPos = new Vector3 (rb.transform.position.x + Random.Range (-0.1f, 0.1f), 
					rb.transform.position.y + Random.Range (-0.1f, -0.2f), 
					rb.transform.position.z + Random.Range (-0.2f, 0.2f));
				rb.AddExplosionForce (70f, explosionPos, 1f);
				rb.AddRelativeTorque (Random.Range (-100f, 100f), Random.Range (-100f, 100f), Random.Range (-100f, 100f));

				// Disabling every collider keeps the debris from colliding while it fades.
				Collider[] cols = rb.GetComponentsInChildren<Collider> ();
				foreach (Collider col in cols) {
					col.enabled = false;
				}

				//Change the shader to transparent before destroying the game objects completely
				Renderer ren = rb.gameObject.GetComponent<Renderer> ();
				// Each slot gets a new copy of the "CastleColor" resource, so the fade below
				// changes only this piece. The array is assigned back because materials returns a
				// copy.
				Material[] materials = ren.materials;
				for (int i = 0; i < materials.Length; i++) {
					materials [i] = new Material (Resources.Load<Material> ("CastleColor"));
				}
				ren.materials = materials;

				// Fades alpha to 0 over 2 seconds after a random delay of up to 1 second, then
				// calls DestroyGO here to remove the piece, finishing within the root's 5-second
				// lifetime.
				iTween.ColorTo (rb.gameObject, iTween.Hash ("color", new Color (1f, 1f, 1f, 0f), "time", 2f, "delay", Random.Range (0f, 1f), "oncomplete", "DestroyGO", "oncompleteparams", rb.gameObject, "oncompletetarget", gameObject));
			}
		
			iTween.ShakePosition (Camera.main.gameObject, new Vector3 (0.02f, 0.02f, 0.02f), 0.2f);

			//Sound for castle destruction
			if (EncryptedPlayerPrefs.GetInt ("FX") == 0) {
				castleBlast.Play ();
			}

			Instantiate (castleBlastEffect, transform.position, Quaternion.identity);

			Destroy (gameObject, 5f);
		} else {
			Destroy (gameObject);
		}
	}

	private void DestroyGO (GameObject go)
	{
		Destroy (go);
	}
}

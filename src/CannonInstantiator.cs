/*
 * Spawns the selected cannon prefab and reports it to GameManager. This happens on Start when the
 * home screen is skipped, or half a second after OnGamePlayStart.
 */
using UnityEngine;
using System.Collections;

public class CannonInstantiator : MonoBehaviour
{
	
	[SerializeField]
	private GameObject[] cannons;

	private void OnEnable ()
	{
		GameManager.OnGamePlayStart += YieldCannon;
	}

	private void OnDisable ()
	{
		GameManager.OnGamePlayStart -= YieldCannon;
	}

	private void Start ()
	{
		if (!CannonMemory.willShowHomeScreen) {
			//Cannon instantiator
			GenerateCannon ();
		}
	}

	private void YieldCannon ()
	{
		StartCoroutine (CCannon ());
	}

	private IEnumerator CCannon ()
	{
		yield return new WaitForSeconds (0.5f);
		GenerateCannon ();
	}

	private void GenerateCannon ()
	{
		//Cannon instantiator
		Vector3 cannonPosition = new Vector3 (0f, 0f, GetZ ());
		// The prefab comes from CannonMemory.selectedCannon, so that index must lie within the
		// cannons array.
		GameObject cannon = Instantiate (cannons [CannonMemory.selectedCannon], cannonPosition, Quaternion.identity) as GameObject;
		GameManager.CannonInstantiated (cannon);
	}

	private float GetZ ()
	{
		int aspect = ScreenAspect.GetScreenAspectIndex ();
		float offset = 0f;
		
		// Aspect index 0 puts the cannon at z -0.33 and index 4 puts it at 0; any other index also
		// gives 0.
		switch (aspect) {
		case 0:
			offset = -0.33f;
			break;
		case 1:
			offset = -0.26f;
			break;
		case 2:
			offset = -0.18f;
			break;
		case 3:
			offset = -0.05f;
			break;
		case 4:
			offset = 0f;
			break;
		}

		return offset;
	}
}

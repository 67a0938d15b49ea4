/*
 * Places castles from the theme chosen in ThemeSelector, picking a random prefab each time. The
 * first castle goes a random distance ahead of z 0, either on Start when the home screen is
 * skipped or half a second after OnGamePlayStart. After each OnPlayerBallWin the next castle is
 * placed relative to the object tagged Player. Spawn ranges depend on the screen aspect index.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class CastleThemes
{
	public GameObject[] castles;
}

public class CastleGenerator : MonoBehaviour
{
	[SerializeField]
	private CastleThemes[] castleThemes;
	
	private float positionZ;
	
	private float minZ;
	
	private float maxZ;
	
	private float offset;
	
	private int themeIndex;

	private void OnEnable ()
	{
		GameManager.OnPlayerBallWin += CreateCastle;
		GameManager.OnGamePlayStart += YieldCastle;
	}

	private void OnDisable ()
	{
		GameManager.OnPlayerBallWin -= CreateCastle;
		GameManager.OnGamePlayStart -= YieldCastle;
	}

	private void Start ()
	{
		positionZ = 0f;
		themeIndex = ThemeSelector.selectedTheme;

		if (!CannonMemory.willShowHomeScreen) {
			CreateInitCastle ();
		}
	}

	private void YieldCastle ()
	{
		StartCoroutine (CCastle ());
	}

	private IEnumerator CCastle ()
	{
		yield return new WaitForSeconds (0.5f);
		CreateInitCastle ();
	}

	//The first castle instantiator
	private void CreateInitCastle ()
	{
		// The integer Random.Range excludes its upper bound, so every prefab index in the theme
		// can be picked.
		int index = Random.Range (0, castleThemes [themeIndex].castles.Length);
		GetMinMaxZ ();
		positionZ += Random.Range (minZ, maxZ);
		
		Instantiate (castleThemes [themeIndex].castles [index], Vector3.forward * positionZ, castleThemes [themeIndex].castles [index].transform.rotation);
	}

	//The next castle to instantiate
	private void CreateCastle ()
	{
		int index = Random.Range (0, castleThemes [themeIndex].castles.Length);
		Transform pt = GameObject.FindGameObjectWithTag ("Player").transform;
		GetMinMaxZ ();

		// Example for aspect 2 with the player at z 0: the castle's z falls between 2.46 and 3.34.
		positionZ = Random.Range (minZ, maxZ) + offset + pt.position.z;
		
		Instantiate (castleThemes [themeIndex].castles [index], Vector3.forward * positionZ, castleThemes [themeIndex].castles [index].transform.rotation);
	}

	private void GetMinMaxZ ()
	{
		//Dynamic spawn ranges for different aspect ratios, minz and maxz are the ranges
		int aspect = ScreenAspect.GetScreenAspectIndex ();
		
		// An index outside 0-4 keeps the previous values, which start at 0.
		switch (aspect) {
		case 0:
			minZ = 0.14f;
			maxZ = 1.43f;
			offset = 2.43f;
			break;
		case 1:
			minZ = 0.3f;
			maxZ = 1.34f;
			offset = 2.22f;
			break;
		case 2:
			minZ = 0.4f;
			maxZ = 1.28f;
			offset = 2.06f;
			break;
		case 3:
			minZ = 0.4f;
			maxZ = 1.19f;
			offset = 1.81f;
			break;
		case 4:
			minZ = 0.4f;
			maxZ = 1.14f;
			offset = 1.7f;
			break;
		}
	}
}

/*
 * Spawns the chosen cloud prefab at random points between the two spawn points every 10 to 20
 * seconds, for as long as the object runs the coroutine.
 */
using UnityEngine;
using System.Collections;

public class CloudGenerator : MonoBehaviour
{
	
	[SerializeField]
	private GameObject[] clouds;

	[SerializeField]
	private Transform[] spawnPoints;

	private int selectedCloud;

	private IEnumerator IECloud;
	
	public void StartGeneratingCloud (int cloudIndex)
	{
		// Only the first call starts spawning; later calls, even with another index, are ignored.
		if (IECloud == null) {
			selectedCloud = cloudIndex;
			IECloud = GenerateClouds ();
			StartCoroutine (IECloud);
		}
	}
	
	private IEnumerator GenerateClouds ()
	{
		while (true) {
			Vector3 spawnPosition = new Vector3 (Random.Range (spawnPoints [0].position.x, spawnPoints [1].position.x), 
				                        Random.Range (spawnPoints [0].position.y, spawnPoints [1].position.y), 
				                        spawnPoints [0].position.z);

			Instantiate (clouds [selectedCloud], spawnPosition, Quaternion.identity);

			yield return new WaitForSeconds (Random.Range (10f, 20f));
		}
	}
}

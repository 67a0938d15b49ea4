/*
 * Deactivates its own game object when the component first starts.
 */
using UnityEngine;

public class HideInAndroid : MonoBehaviour {

	void Start () {
		gameObject.SetActive(false);
	}
}

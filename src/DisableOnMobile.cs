/*
 * Deactivates its own game object during Awake, before any Start runs.
 */
using UnityEngine;

public class DisableOnMobile : MonoBehaviour {

	void Awake () {
		gameObject.SetActive(false);
	 }
}

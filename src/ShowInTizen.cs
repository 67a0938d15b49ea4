using UnityEngine;

public class ShowInTizen : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Always deactivates itself on load, so this object never appears.
		gameObject.SetActive(false);
	}
}

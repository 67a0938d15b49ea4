/*
 * Hides the revive option on enable when saved "CC" is below 50, the revive cost.
 */
using UnityEngine;

public class ReviveButtonVisibility : MonoBehaviour
{
	void OnEnable()
	{
		if (EncryptedPlayerPrefs.GetInt ("CC") < 50) {

			gameObject.SetActive (false);
		}
	}
}

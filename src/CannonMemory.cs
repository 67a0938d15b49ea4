/*
 * Holds static state shared across scripts; Awake reloads selectedCannon from the "SC" preference.
 */
using UnityEngine;

public class CannonMemory : MonoBehaviour
{
	public static bool canPlay;

	public static bool willShowHomeScreen = true;

	public static bool pointerOnUI;

	public static int selectedCannon;

	private void Awake ()
	{
		selectedCannon = EncryptedPlayerPrefs.GetInt ("SC");
	}
}

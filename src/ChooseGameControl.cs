/*
 * Keeps only the mobile controls: Awake destroys the desktop controller and activates the mobile
 * one.
 */
using UnityEngine;

public class ChooseGameControl : MonoBehaviour
{
	[SerializeField]
	private GameObject gameControllerDesktop;

	[SerializeField]
	private GameObject gameControllerMobile;

	private void Awake ()
	{
		Destroy (gameControllerDesktop);

		gameControllerMobile.SetActive (true);
	}
}

/*
 * Stores an inspector-set info screen and a static field of this type.
 */
using UnityEngine;

public class InAppNotification : MonoBehaviour {
	[SerializeField] GameObject infoScreen;

	static InAppNotification inappNotification;
 
}

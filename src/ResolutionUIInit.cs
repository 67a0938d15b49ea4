/*
 * Switches to full screen at the last entry of the supported resolutions list.
 */
using UnityEngine;

public class ResolutionUIInit : MonoBehaviour {

	
	
	// Use this for initialization
	void Start () {
		
		Resolution[] resolutions = Screen.resolutions;

		// An empty list would make the index -1 and throw.
		Screen.SetResolution (resolutions[resolutions.Length-1].width, resolutions[resolutions.Length-1].height, true);
	}
	
}

/*
 * Sorts the screen's width-to-height ratio, rounded to two decimals, into buckets 0 (widest) to 4.
 */
using UnityEngine;
using System;

public  class ScreenAspect {


	public static int GetScreenAspectIndex(){

		float width = Screen.width;
		float height = Screen.height;
		// Example: 1920x1080 gives 1.78, index 0; 1024x768 gives 1.33, index 3; portrait gives 4.
		float resolutionScale = (float)Math.Round (width / height, 2);

		if (resolutionScale > 1.6f) {//16:9 and above
			return 0;
		} else if(resolutionScale > 1.5f && resolutionScale <= 1.6f){
			return 1;
		}else if(resolutionScale > 1.33f && resolutionScale <= 1.5f){
			return 2;
		}else if(resolutionScale > 1.25f && resolutionScale <= 1.33f){
			return 3;
		}else{
			return 4;
		}

	}
}

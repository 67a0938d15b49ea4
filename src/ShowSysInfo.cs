/*
 * Shows the Android ID in the attached Text through JNI calls: current activity, its content
 * resolver, then Settings.Secure.getString with "android_id".
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowSysInfo : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");

		AndroidJavaObject contentResolver = activity.Call<AndroidJavaObject>("getContentResolver");

		// The "$" names the nested Secure class as Java resolves it.
		AndroidJavaClass secureClass = new AndroidJavaClass("android.provider.Settings$Secure");

		string android_id = secureClass.CallStatic<string> ("getString", contentResolver, "android_id");

		GetComponent<Text> ().text = android_id; 

	


	}
	

}

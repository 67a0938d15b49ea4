/*
 * Shows a frame rate averaged over each interval on this object's Text, colored by speed.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPS : MonoBehaviour
{
	public float updateInterval = 0.5f;
	Text textFPS;
	float accum = 0.0f;
	int frames = 0;
	float timeleft = 0.0f;

	void Start()
	{
		textFPS = GetComponent<Text>();
		timeleft = updateInterval;  
	}

	void Update()
	{
		timeleft -= Time.deltaTime;
		// Adds this frame's rate scaled by timeScale, so 25 frames of 0.02 s fill 0.5 s and
		// average 50.
		accum += Time.timeScale / Time.deltaTime;
		++frames;

		if (timeleft <= 0.0)
		{
			float fps = accum / frames;
			textFPS.text = string.Format("{0:F2} FPS", fps);

			if (fps < 10)
				textFPS.color = Color.red;
				else if (fps < 30)
					textFPS.color = Color.yellow;
				else
					textFPS.color = Color.green;

			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}

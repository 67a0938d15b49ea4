/*
 * When the player ball goes out, each child mesh renderer gets its second material swapped to the
 * blue material, whose color then pulses toward the red material's color and back, without end.
 */
using UnityEngine;
using System.Collections;

public class boforceColor : MonoBehaviour {

	[SerializeField]
	private Material redMat;
	[SerializeField]
	private Material blueMat;
	void OnEnable(){
		GameManager.OnPlayerBallOut += new GameManager.PlayerBallEvent(ChangeColor);
	}
	void OnDisable(){
		GameManager.OnPlayerBallOut -= new GameManager.PlayerBallEvent(ChangeColor);
	}
	void ChangeColor() {
		// Ends the pulses from an earlier event so the loops never stack.
		StopAllCoroutines();
		MeshRenderer[] rens=GetComponentsInChildren<MeshRenderer>();
		foreach (MeshRenderer ren in rens) {
			StartCoroutine(ColorLerp(ren));
		}
	}
	
	IEnumerator ColorLerp(MeshRenderer ren)
	{
		float t=0;
		bool toOne = true;

		// Each renderer needs at least two materials, since index 1 is replaced.
		Material[] mats=ren.materials;
		mats[1]=blueMat;
		ren.materials=mats;

		Color32 color1=ren.materials[1].color;
		while (true)
		{
			ren.materials[1].color=Color32.Lerp(color1,redMat.color,t);
			if(toOne)
			{
				t += Time.deltaTime;           
				if(t>=0.99f)
					toOne=false;
			}
			else{
				t -= Time.deltaTime;
				if(t<=0.01f)
					toOne=true;
			}
			yield return null;
		}
	}
}

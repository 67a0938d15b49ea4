/*
 * Applies the dropdown's selected index as the quality level, including expensive changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class QualityChooser : MonoBehaviour {


	public void ChangeQuality(Dropdown drop)
	{
		QualitySettings.SetQualityLevel (drop.value, true);
	}
	


}

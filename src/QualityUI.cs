/*
 * Keeps quality toggles and Unity's quality level in step, with each toggle's array index being
 * its quality level. On first run the current level is shown; otherwise the saved
 * "SELECTED_QUALITY" is restored and reapplied by the toggle callbacks.
 */
using UnityEngine;
using UnityEngine.UI;

public class QualityUI : MonoBehaviour {

	[SerializeField]
	Toggle[] qualities;
	int selectedQuality;

	void Start()
	{
		if (EncryptedPlayerPrefs.GetInt ("IFT") == 0) {//first  time
			selectedQuality = QualitySettings.GetQualityLevel ();
		} else {
			selectedQuality = EncryptedPlayerPrefs.GetInt ("SELECTED_QUALITY");
		}
		qualities [selectedQuality].isOn = true;

	}
	public void ToggleQuality(Toggle toggle)
	{
		// Only the toggle turning on acts, so the one turning off does not save over it.
		if (toggle.isOn) {
			for (int i = 0; i < qualities.Length; i++) {
				if (qualities [i] == toggle) {
					SetQuality (i);
					EncryptedPlayerPrefs.SetInt ("SELECTED_QUALITY", i);
					break;
				}
			}
		}
	}

	void SetQuality(int level)
	{
		QualitySettings.SetQualityLevel (level, false);
	}


}

using UnityEngine;
using System.Collections;
using System.Threading;
using SmartLocalization;
using UnityEngine.UI;

public class ChangeLanguage : MonoBehaviour
{
	public Toggle[] countries;

	/// <summary>
	/// Order must match the countries toggles and the cases in SwitchLanguage: index 0 is "zh-CN",
	/// 1 is "en-US".
	/// </summary>
	private string[] languages = {"zh-CN", "en-US", "fr-FR", "de", "it", "ja", "ko-KR", "pt-BR", "ru", "es", "ar", "nl", "ms", "tr", "vi"};

	private IEnumerator Start ()
	{
		yield return null;

		//System language detects only once while game is launched first time
		if (EncryptedPlayerPrefs.GetInt ("IFT") == 0)//if first time
		{
			// A code with a region must match the culture name exactly, so "fr-CA" is not matched to
			// "fr-FR" and English is chosen instead; a bare code such as "de" matches its language.
			string language = Thread.CurrentThread.CurrentCulture.Name;
			bool isFound = false;
			Debug.Log (language);
			for (int i = 0; i < languages.Length; i++)
			{
				if (languages [i] == language || languages [i] == Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName)
				{
					// Switching a toggle on triggers ToggleLanguage through the UI, which applies
					// and saves the language.
					if (countries.Length > 0)
					{
						countries [i].isOn = true;
					}
					isFound = true;
					break;
				}
			}

			//language not found choose english as default
			if (!isFound && countries.Length > 1)
			{
				countries [1].isOn = true;
			}

			//game is not first time anymore, so no need to detect system anymore
			EncryptedPlayerPrefs.SetInt ("IFT", 1);
			
		} else {
			
			// With no toggles, the saved index is applied directly; unknown indices fall back to
			// English.
			int selectedLanguage = EncryptedPlayerPrefs.GetInt ("LN");

			if (countries.Length > 0)
			{
				countries [selectedLanguage].isOn = true;
			} else {
				SwitchLanguage (selectedLanguage);
			}
		}
	}

	public void ToggleLanguage (Toggle toggle)
	{
		// A toggle's position in countries is its language index.
		for (int i = 0; i < countries.Length; i++)
		{
			if (countries [i] == toggle)
			{
				SwitchLanguage (i);
				break;
			}
		}
	}

	private void SwitchLanguage (int language)
	{
		switch (language)
		{
		case 0:
			LanguageManager.Instance.ChangeLanguage ("zh-CN");
			break;
		case 1:
			LanguageManager.Instance.ChangeLanguage ("en-US");
			break;
		case 2:
			LanguageManager.Instance.ChangeLanguage ("fr-FR");
			break;
		case 3:
			LanguageManager.Instance.ChangeLanguage ("de");
			break;
		case 4:
			LanguageManager.Instance.ChangeLanguage ("it");
			break;
		case 5:
			LanguageManager.Instance.ChangeLanguage ("ja");
			break;
		case 6:
			LanguageManager.Instance.ChangeLanguage ("ko-KR");
			break;
		case 7:
			LanguageManager.Instance.ChangeLanguage ("pt-BR");
			break;
		case 8:
			LanguageManager.Instance.ChangeLanguage ("ru");
			break;
		case 9:
			LanguageManager.Instance.ChangeLanguage ("es");
			break;
		case 10:
			LanguageManager.Instance.ChangeLanguage ("ar");
			break;
		case 11:
			LanguageManager.Instance.ChangeLanguage ("nl");
			break;
		case 12:
			LanguageManager.Instance.ChangeLanguage ("ms");
			break;
		case 13:
			LanguageManager.Instance.ChangeLanguage ("tr");
			break;
		case 14:
			LanguageManager.Instance.ChangeLanguage ("vi");
			break;
		default:
			LanguageManager.Instance.ChangeLanguage ("en-US");
			break;
		}
		
		// Saves the raw index even when the default branch has set English.
		EncryptedPlayerPrefs.SetInt ("LN", language);

		GameManager.LanguageChanged ();
	}
}

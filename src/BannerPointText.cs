/*
 * Fills the current and best level labels from the saved CLI and BLI values, and puts the
 * localized "Best" text in front of the best value. It rewrites both labels each time the object
 * is enabled and on every language change.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using SmartLocalization;

public class BannerPointText : MonoBehaviour
{
    #region Variables

    [SerializeField]
    private Text currentLevelText;
    [SerializeField]
    private Text bestLevelText;
	#endregion

    #region Unity Functions

    void OnEnable()
    {
        GameManager.OnLanguageChange += ChangeLanguageTip;
        StartCoroutine(SetText());
    }

    void OnDisable()
    {
        GameManager.OnLanguageChange -= ChangeLanguageTip;
    }

    private void ChangeLanguageTip()
    {
        StartCoroutine(SetText());
    }
    /// <summary>
    /// The labels are written one frame after the trigger. Either label may be unassigned, and an
    /// unassigned label is skipped.
    /// </summary>
    IEnumerator SetText()
    {
        yield return null;
        if (currentLevelText)
        {
            currentLevelText.text = (EncryptedPlayerPrefs.GetInt("CLI")).ToString();
        }
        if (bestLevelText)
        {
            bestLevelText.text = LanguageManager.Instance.GetTextValue("Best")
                                 + "\n" + (EncryptedPlayerPrefs.GetInt("BLI")).ToString();
        }

    }
	#endregion
}

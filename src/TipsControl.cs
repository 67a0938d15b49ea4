/*
 * Shows a random localized tip each time a cannon is instantiated, unless the game was just
 * loaded, and hides it once the player starts aiming. The tips array holds localization keys that
 * are resolved through SmartLocalization's LanguageManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TipsControl : MonoBehaviour
{
    #region Inspector Variables

    [SerializeField]
    string[] tips;

    [SerializeField]
    GameObject tipBG;

    [SerializeField]
    Text tipText;

    #endregion

    #region Private Variables

    string[] localizedTips;

    #endregion

    void Awake()
    {
        // localizedTips mirrors tips one to one, and ChangeLanguageTip copies the keys into it.
        localizedTips = new string[tips.Length];
        ChangeLanguageTip();
    }

    void OnEnable()
    {
        GameManager.OnCannonInstantiate += SetTip;
        GameManager.OnPlayerAimStart += HideTip;
    }

    void OnDisable()
    {
        GameManager.OnCannonInstantiate -= SetTip;
        GameManager.OnPlayerAimStart -= HideTip;
    }

    void SetTip(GameObject cg)
    {
        if (!Persistent.justLoadedGame)
            StartCoroutine(ITip(cg));
    }

    IEnumerator ITip(GameObject cg)
    {
        tipBG.SetActive(true);
        tipText.text = string.Empty;
        // The tip background shows with empty text for one frame before the random tip is filled
        // in.
        yield return null;
        var index = Random.Range(0, tips.Length);
        tipText.text = SmartLocalization.LanguageManager.Instance.GetTextValue(tips[index]);
        Debug.Log(tipText.text + "\n" + tips[index] + " index = " + index);
    }

    void HideTip()
    {
        tipBG.SetActive(false);
    }

    void ChangeLanguageTip()
    {
        for (int i = 0; i < tips.Length; i++)
            localizedTips[i] = tips[i];
    }
}

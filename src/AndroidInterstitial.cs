/*
 * Sets up the singleton ad controller once at Start with an interstitial unit ID and targeting
 * values: gender, a keyword, a birthday and not child-directed. After that it asks the controller
 * for an interstitial each time GameManager raises OnPlayerBallOut. The subscription exists only
 * between OnEnable and OnDisable, so a disabled object requests no ads.
 */
using SA.Pattern;
using UnityEngine;

public class AndroidInterstitial : MonoBehaviour
{
    #region Variables

    /// <summary>
    /// Interstitial unit ID that Start passes to the ad controller.
    /// </summary>
    private const string INTERSTITIAL_ID = "ca-app-pub-0000000000000000/0000000000";
    #endregion

    #region Unity Functions
    void OnEnable()
    {
        GameManager.OnPlayerBallOut += StartInterstitialAd;
    }
    void OnDisable()
    {
        GameManager.OnPlayerBallOut -= StartInterstitialAd;
    }
    private void Start()
    {
        Singleton<AndroidAdMobController>.instance.SetInterstisialsUnitID(INTERSTITIAL_ID);
        Singleton<AndroidAdMobController>.instance.SetGender(GoogleGender.Male);
        Singleton<AndroidAdMobController>.instance.AddKeyword("game");
        Singleton<AndroidAdMobController>.instance.SetBirthday(1989, AndroidMonth.MARCH, 18);
        Singleton<AndroidAdMobController>.instance.TagForChildDirectedTreatment(false);
    }
	#endregion

    #region Private Methods
    /// <summary>
    /// Handler for OnPlayerBallOut: each lost ball asks the controller to start an interstitial.
    /// </summary>
    private void StartInterstitialAd()
    {
        Singleton<AndroidAdMobController>.instance.StartInterstitialAd();
        Debug.Log("inter loaded");
    }
    private void LoadInterstitialAd()
    {
        Singleton<AndroidAdMobController>.instance.LoadInterstitialAd();
    }
    
    private void ShowInterstitialAd()
    {
        Singleton<AndroidAdMobController>.instance.ShowInterstitialAd();
    }
	#endregion
}

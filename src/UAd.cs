/*
 * Sets up Unity Ads and shows a "rewardedVideo" ad three seconds after every fifth ball-out,
 * counted only while CannonDestroy.isEnemyWeak is false when the count is checked. Test mode is on
 * only in debug builds with enableTestMode set. ShowAd keeps the caller's callbacks in static
 * fields and passes HandleShowResult as the result callback. On a result, HandleShowResult runs
 * the matching callback. A finished view also adds 10 to "CC" in encrypted prefs. onContinue runs
 * last.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class UAd : MonoBehaviour
{
    public string gameID = "YOUR_GAME_ID";
    public bool enableTestMode = true;

    int missCount = 0;

    void OnEnable()
    {
        GameManager.OnPlayerBallOut += StartInterstitialAd;
    }

    void OnDisable()
    {
        GameManager.OnPlayerBallOut -= StartInterstitialAd;
    }

    void Start()
    {
        bool testMode = Debug.isDebugBuild && enableTestMode;
        Advertisement.Initialize(gameID, testMode);
    }

    void StartInterstitialAd()
    {
        missCount++;

        // While the enemy is weak the count keeps growing past 5. The ad then plays at the first
        // later miss when the enemy is not weak.
        if (missCount >= 5 && !CannonDestroy.isEnemyWeak)
        {
            // Reset before the delay, so misses during the three-second wait count toward the next
            // ad.
            missCount = 0;
            StartCoroutine(ShowUAd());
        }
    }

    IEnumerator ShowUAd()
    {
        yield return new WaitForSeconds(3f);

        ShowAd("rewardedVideo");
    }

    /// <summary>
    /// Static, so a second ShowAd call replaces the callbacks of an ad still on screen.
    /// </summary>
    static System.Action _handleFinished = null;
    static System.Action _handleSkipped = null;
    static System.Action _handleFailed = null;
    static System.Action _onContinue = null;

    public static void ShowAd(string zoneID = null,
                              System.Action handleFinished = null,
                              System.Action handleSkipped = null,
                              System.Action handleFailed = null,
                              System.Action onContinue = null)
    {
        // An empty id becomes null so the default placement is used and logged as "default".
        if (string.IsNullOrEmpty(zoneID))
            zoneID = null;

        _handleFinished = handleFinished;
        _handleSkipped = handleSkipped;
        _handleFailed = handleFailed;
        _onContinue = onContinue;

        // The callbacks were already stored above. If the ad isn't ready, none of them run.
        if (!Advertisement.IsReady(zoneID))
        {
            Debug.LogWarning(string.Format(
                                 "Unable to show ad. The ad placement zone {0} is not ready.",
                                 object.ReferenceEquals(zoneID, null) ? "default" : zoneID));
            return;
        }

        Debug.Log("Showing ad now...");

        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;

        Advertisement.Show(zoneID, options);
    }

    static void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");

                if (!object.ReferenceEquals(_handleFinished, null))
                    _handleFinished();

                // Adds to the stored total, so 25 becomes 35.
                int shells = EncryptedPlayerPrefs.GetInt("CC");
                shells += 10;
                EncryptedPlayerPrefs.SetInt("CC", shells);

                SA.Pattern.Singleton<UM_NotificationController>.Instance.CancelAllLocalNotifications();
                SA.Pattern.Singleton<UM_NotificationController>.Instance.ShowNotificationPoup("Rewarded", "You were rewarded with 10 Shells!!!");

                break;

            case ShowResult.Skipped:
                Debug.LogWarning("The ad was skipped before reaching the end.");
                if (!object.ReferenceEquals(_handleSkipped, null))
                    _handleSkipped();
                break;

            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                if (!object.ReferenceEquals(_handleFailed, null))
                    _handleFailed();
                break;
        }
        // Runs after a finished, skipped or failed result alike.
        if (!object.ReferenceEquals(_onContinue, null))
            _onContinue();
    }
}

/*
 * Runs the game's menus and overlays: the home/start menu, the pause menu, the lose window with
 * its banners, and the share, rate and mail actions. Static flags on CannonMemory
 * (willShowHomeScreen, canPlay, pointerOnUI) carry state across scene reloads, and Start reads
 * willShowHomeScreen to choose between showing the home screen and going straight into play. Going
 * home and retrying both reload the scene rather than resetting objects in place. Panels open and
 * close by setting Animator bools such as COME, INFO_COME or EMAIL_COME, while GameManager events
 * show and hide the pause button.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIControl : MonoBehaviour {
    [SerializeField] GameObject loseWindow;
    [SerializeField] GameObject bestBanner;
    [SerializeField] GameObject notBestBanner;
    [SerializeField] GameObject startMenu;
    [SerializeField] GameObject pauseMenu;
    [SerializeField] Animator globeAnim;
    [SerializeField] GameObject homeGameObject;
    [SerializeField] InputField playerEMail;
    [SerializeField] InputField messageBody;
    [SerializeField] Animator pauseButtonAnim;

    /// <summary>
    /// Set only by ShowBestBanner and cleared in Start; read once when the lose window appears, to
    /// choose the banner and whether sharing starts on its own.
    /// </summary>
    private bool willShowBestBanner;
    private Animator startAnim;
    private Animator pauseAnim;
    private bool isShowingInfo;
    private int retryCount;
    /// <summary>
    /// Guards ButtonResume so one home-screen visit starts gameplay only once; Start and ButtonHome
    /// set it back to true.
    /// </summary>
    private bool canResumeFromHome = true;
    private Animator loseWindowAnim;

    private string osxStoreLink = "macappstore://itunes.apple.com/app/1100694098?mt=12";
    private string iosStoreLink = "itms-apps://itunes.apple.com/app/id1100590906";

    private void Awake() {
    }

    private void OnEnable()
    {
        // The events are static on GameManager, so OnDisable removes each handler; otherwise the
        // events would keep references to this instance after a scene reload.
        GameManager.OnPlayerBallOut += EnableLoseUI;
        GameManager.OnGamePlayStart += OnGamePlayStart;
        GameManager.OnGamePaused += OnGamePaused;
        GameManager.OnGameResumed += OnGameResumed;
    }

    private void OnDisable()
    {
        GameManager.OnPlayerBallOut -= EnableLoseUI;
        GameManager.OnGamePlayStart -= OnGamePlayStart;
        GameManager.OnGamePaused -= OnGamePaused;
        GameManager.OnGameResumed -= OnGameResumed;
    }

    private void Start () {
        // Time.timeScale is global and survives scene loads, so a reload while paused (timeScale
        // 0) would otherwise begin frozen.
        Time.timeScale = 1;
        // The retry count persists under the "RTC" key and starts at 0 when nothing is stored.
        retryCount = EncryptedPlayerPrefs.GetInt("RTC", 0);
        willShowBestBanner = false;
        isShowingInfo = false;
        canResumeFromHome = true;

        startAnim = startMenu.GetComponent<Animator>();
        pauseAnim = pauseMenu.GetComponent<Animator>();
        loseWindowAnim = loseWindow.GetComponent<Animator>();

        // On a retry the home flag is false, so the home object is hidden, GameResumed is raised
        // and OnGamePlayStart runs at once, skipping the menu.
        if (CannonMemory.willShowHomeScreen)
        {
            homeGameObject.SetActive(true);
            startAnim.SetBool("COME", true);
            globeAnim.SetBool("COME", true);
        }
        else
        {
            homeGameObject.SetActive(false);
            GameManager.GameResumed();
        }

        if (!CannonMemory.willShowHomeScreen)
        {
            OnGamePlayStart();
        }

        Resources.UnloadUnusedAssets();

    }

    private void Update() {
        // Escape reloads to the home screen only during play; on the home screen it is ignored.
        if (Input.GetKeyDown(KeyCode.Escape) && !CannonMemory.willShowHomeScreen) {
            ButtonHome();
        }
    }

    /// <summary>
    /// Pausing acts only while canPlay is true and then clears it, so a second press does nothing;
    /// audio is paused in either case.
    /// </summary>
    public void ButtonPauseGame()
    {
        if (CannonMemory.canPlay)
        {
            GameManager.GamePaused();
            Time.timeScale = 0;
            pauseAnim.SetBool("COME", true);
            startMenu.SetActive(false);
            loseWindow.SetActive(false);
            CannonMemory.canPlay = false;
        }

        AudioListener.pause = true;
    }

    private void EnableLoseUI()
    {
        // When CannonDestroy.isEnemyWeak is set, a ball going out shows no lose UI and play is not
        // stopped.
        if (!CannonDestroy.isEnemyWeak)
        {
            CannonMemory.canPlay = false;
            pauseButtonAnim.SetBool("COME", false);

            StartCoroutine(EnableWaitUI());
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so the 2 s delay stalls while timeScale is 0. The chosen
    /// banner then moves to local position (0, 220, 0) over 1 s after a 0.3 s delay, with a bounce
    /// ease.
    /// </summary>
    IEnumerator EnableWaitUI()
    {
        yield return new WaitForSeconds(2);
        loseWindow.SetActive(true);

        if (willShowBestBanner)
        {
            iTween.MoveTo(bestBanner, iTween.Hash("position", new Vector3(0, 220, 0), "time", 1, "delay", 0.3f, "easetype", iTween.EaseType.easeOutBounce, "islocal", true));
            StartCoroutine(ShareBest());
        }
        else
        {
            iTween.MoveTo(notBestBanner, iTween.Hash("position", new Vector3(0, 220, 0), "time", 1, "delay", 0.3f, "easetype", iTween.EaseType.easeOutBounce, "islocal", true));

        }

        pauseMenu.SetActive(false);
        startMenu.SetActive(false);

    }

    /// <summary>
    /// Starts the share about 1 s after the best banner's tween begins, so the screenshot includes
    /// the lose window.
    /// </summary>
    IEnumerator ShareBest()
    {
        yield return new WaitForSeconds(1);
        ButtonShareScoreOnMedia();
    }

    public void ButtonLanguage()
    {
        startAnim.SetBool("LANGUAGE_COME", true);
    }

    /// <summary>
    /// Clearing willShowHomeScreen makes the reloaded scene's Start skip the home screen. Each
    /// retry adds 1 to the stored count and one step to each of two achievements.
    /// </summary>
    public void ButtonRetry()
    {
        CannonMemory.willShowHomeScreen = false;
        CannonMemory.canPlay = true;

        retryCount += 1;
        EncryptedPlayerPrefs.SetInt("RTC", retryCount);
        UpdateGameCenterRetry();

        CannonMemory.canPlay = true;
        CannonMemory.pointerOnUI = false;
        Time.timeScale = 1;
        SceneManager.LoadScene("Main");
    }

    /// <summary>
    /// isShowingInfo mirrors the INFO_COME bool, so ButtonResume can tell whether the info panel
    /// still needs closing.
    /// </summary>
    public void ButtonInfo(GameObject windowInfo)
    {
        if (!isShowingInfo)
        {
            isShowingInfo = true;
            startAnim.SetBool("INFO_COME",true);
        }
        else
        {
            isShowingInfo = false;
            startAnim.SetBool("INFO_COME",false);
        }
    }

    public void ShowBestBanner() {
        willShowBestBanner = true;
    }

    /// <summary>
    /// The flags are set before the reload so that the next Start shows the home screen and Escape
    /// stays inert there.
    /// </summary>
    public void ButtonHome()
    {
        startMenu.SetActive(true);
        CannonMemory.willShowHomeScreen = true;
        CannonMemory.canPlay = false;
        canResumeFromHome = true;

        homeGameObject.SetActive(true);
        Application.LoadLevel(Application.loadedLevelName);
    }

    /// <summary>
    /// Leaves the home screen without a reload by clearing the COME bools on the start menu and
    /// globe and closing the info panel if it is open. canResumeFromHome stops a second press from
    /// raising GamePlayStarted again.
    /// </summary>
    public void ButtonResume()
    {
        if (canResumeFromHome) {
            canResumeFromHome = false;

            CannonMemory.willShowHomeScreen = false;
            CannonMemory.canPlay = true;

            startAnim.SetBool("COME", false);
            globeAnim.SetBool("COME", false);
            if (isShowingInfo)
            {
                isShowingInfo = false;
                startAnim.SetBool("INFO_COME", false);
            }

            GameManager.GamePlayStarted();
        } 
    }

    public void ButtonGiftBox()
    {
        startAnim.SetBool("GIFT_COME",true);
    }


    public void ButtonCannonSelector()
    {
        GameManager.LoadLevel("Cannon Selection");
    }

    /// <summary>
    /// Reverses each step of ButtonPauseGame: time scale, pause panel, canPlay and the audio pause,
    /// and raises GameResumed so the pause button comes back.
    /// </summary>
    public void ButtonResumeFromPause()
    {
        Time.timeScale = 1;
        pauseAnim.SetBool("COME", false);
        CannonMemory.canPlay = true;
        GameManager.GameResumed();

        AudioListener.pause = false;
    }

    public void ButtonSettings()
    {
        startAnim.SetBool("SETTINGS_COME",true);
        Debug.Log("settings come");
    }

    public void ButtonBackFromLanguage()
    {
        startAnim.SetBool("LANGUAGE_COME",false);
    }

    public void ButtonBackFromSettings()
    {
        startAnim.SetBool("SETTINGS_COME",false);
    }

    public void ButtonBackFromGift()
    {
        startAnim.SetBool("GIFT_COME",false);
    }

    public void ButtonShareFB()
    {
        StartCoroutine(TakeScreenShotAndShareFB());
    }

    public void ButtonShareTwitter()
    {
        StartCoroutine(TakeScreenShotAndShareTwitter());
    }

    public void ButtonShareInstagram()
    {
        StartCoroutine(TakeScreenShotAndShareInstagram());
    }

    public void ButtonShareScoreOnMedia()
    {
      
         StartCoroutine(TakeScreenShotAndShareMedia());
      

    }

    /// <summary>
    /// ReadPixels must run after rendering finishes, hence WaitForEndOfFrame. The whole screen is
    /// copied into an RGB24 texture with no mipmaps, and Apply uploads it. The score in the message
    /// is read from the "BLI" key.
    /// </summary>
    IEnumerator TakeScreenShotAndShareMedia()
    {
        yield return new WaitForEndOfFrame();
      
        var width = Screen.width;
        var height = Screen.height;
        var screenTx = new Texture2D(width, height, TextureFormat.RGB24, false); 
        screenTx.ReadPixels(new Rect(0, 0, width, height), 0, 0, false);
        screenTx.Apply();
        

        UM_ShareUtility.ShareMedia("Castle Hunter is a cool game!\nI just scored " + EncryptedPlayerPrefs.GetInt("BLI").ToString() + " points.\nSee if you can beat my score!\n",
        "https://itunes.apple.com/us/app/castle-hunter-aim-and-shoot/id1100590906?ls=1&mt=8",
        screenTx);

        
    }

    /// <summary>
    /// After the share intent the texture is destroyed. "FSRD" is set to 1, the UTC time is stored
    /// under "FB_TM", and GameManager locks this button.
    /// </summary>
    IEnumerator TakeScreenShotAndShareFB()
    {
        yield return new WaitForEndOfFrame();

        var width = Screen.width;
        var height = Screen.height;
        var screenTx = new Texture2D(width, height, TextureFormat.RGB24, false);

        screenTx.ReadPixels(new Rect(0, 0, width, height), 0, 0, false);
        screenTx.Apply();

        AndroidSocialGate.StartShareIntent("Castle Hunter is a cool game!", "I just scored " + EncryptedPlayerPrefs.GetInt("BLI").ToString() + " points.\nSee if you can beat my score!\n " +
        "https://play.google.com/store/apps/details?id=com.zenmevel.castlehunter", "facebook.katana");
        Destroy(screenTx);

        EncryptedPlayerPrefs.SetInt("FSRD", 1);
        SetClickTime("FB_TM");
        GameManager.LockFBButton();
    }

    /// <summary>
    /// Same sequence as the Facebook share, but it records "TSRD" and "TW_TM" and locks the Twitter
    /// button.
    /// </summary>
    IEnumerator TakeScreenShotAndShareTwitter()
    {
        yield return new WaitForEndOfFrame();

        var width = Screen.width;
        var height = Screen.height;
        var screenTx = new Texture2D(width, height, TextureFormat.RGB24, false);

        screenTx.ReadPixels(new Rect(0, 0, width, height), 0, 0, false);
        screenTx.Apply();

        AndroidSocialGate.StartShareIntent("Castle Hunter is a cool game!", "I just scored " + EncryptedPlayerPrefs.GetInt("BLI").ToString() + " points.\nSee if you can beat my score!\n " +
       "https://play.google.com/store/apps/details?id=com.zenmevel.castlehunter", "twi");
        Destroy(screenTx);

        EncryptedPlayerPrefs.SetInt("TSRD", 1);
        SetClickTime("TW_TM");
        GameManager.LockTwButton();
    }

    /// <summary>
    /// Unlike the other two intents, this one passes the captured texture into the share and
    /// records no flag or time.
    /// </summary>
    IEnumerator TakeScreenShotAndShareInstagram()
    {
        yield return new WaitForEndOfFrame();

        var width = Screen.width;
        var height = Screen.height;
        var screenTx = new Texture2D(width, height, TextureFormat.RGB24, false);

        screenTx.ReadPixels(new Rect(0, 0, width, height), 0, 0, false);
        screenTx.Apply();

        AndroidSocialGate.StartShareIntent("Castle Hunter is a cool game!", "I just scored " + EncryptedPlayerPrefs.GetInt("BLI").ToString() + " points.\nSee if you can beat my score!\n " +
      "https://itunes.apple.com/us/app/castle-hunter-pocket-edition/id1053358230?ls=1&mt=8", screenTx, "insta");
        Destroy(screenTx);
    }

    /// <summary>
    /// Opens the store page, stores "RTD" as 1 and locks the rate button through GameManager.
    /// </summary>
    public void RateThisGame()
    {
        Application.OpenURL("market://details?id=com.dallevan.castlehunter");
        EncryptedPlayerPrefs.SetInt("RTD", 1);
        GameManager.LockRateButton();
    }

    /// <summary>
    /// DateTime.ToString uses the current culture's format, so any code that parses this value must
    /// use the same culture.
    /// </summary>
    void SetClickTime(string prefsString)
    {
        System.DateTime time = System.DateTime.UtcNow;
        EncryptedPlayerPrefs.SetString(prefsString, time.ToString());
    }

    /// <summary>
    /// The email panel runs on the lose window's animator; sending and going back both clear
    /// EMAIL_COME.
    /// </summary>
    public void ButtonEmailWindow()
    {
      loseWindowAnim.SetBool("EMAIL_COME",true);
    }

    public void ButtonSendMail()
    {
        UM_ShareUtility.SendMail("Castle Hunter", messageBody.text, "feedback@dallevan.com");
        loseWindowAnim.SetBool("EMAIL_COME",false);
    }

    public void ButtonBackFromMail()
    {
        loseWindowAnim.SetBool("EMAIL_COME", false);
    }

    /// <summary>
    /// pointerOnUI is true while the pointer is over the pause button; it is cleared on exit and on
    /// retry.
    /// </summary>
    public void PointerOnPauseButton()
    {
        CannonMemory.pointerOnUI = true;
    }

    public void PointerOutPauseButton()
    {
        CannonMemory.pointerOnUI = false;
    }

    /// <summary>
    /// The start menu is deactivated 1.5 s after play begins, which leaves time for its animator to
    /// finish once COME is cleared.
    /// </summary>
    private void OnGamePlayStart()
    {
        pauseButtonAnim.SetBool("COME",true);
        StartCoroutine(DisableStart()); 
    }

    private void OnGamePaused()
    {
        pauseButtonAnim.SetBool("COME", false);
    }

    private void OnGameResumed()
    {
        pauseButtonAnim.SetBool("COME", true);
    }

    public void ButtonGameCenter()
    {
        SA.Pattern.Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
    }

    /// <summary>
    /// Each retry adds one step to both achievements, whatever their targets.
    /// </summary>
    private void UpdateGameCenterRetry()
    {
        SA.Pattern.Singleton<GooglePlayManager>.Instance.IncrementAchievement("achievement_retry_10_times", 1);
        SA.Pattern.Singleton<GooglePlayManager>.Instance.IncrementAchievement("achievement_retry_100", 1);
    }

    /// <summary>
    /// Uses scaled time, so pausing within the 1.5 s delays the start menu's deactivation.
    /// </summary>
    IEnumerator DisableStart()
    {

        yield return new WaitForSeconds(1.5f);
        startMenu.SetActive(false);
    }
}

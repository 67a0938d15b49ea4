using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Carries the game's events. Scripts raise them through the static methods below and listen from
/// OnEnable, so the static events drop each listener when its scene unloads.
/// </summary>
public class GameManager : MonoBehaviour
{
    #region Delegates

    public delegate void PlayerBallEvent();
    public delegate void CannonEvent(GameObject cannon);
    public delegate void ButtonLockHandler();

    public static event PlayerBallEvent OnPlayerBallOut;
    public static event PlayerBallEvent OnPlayerBallWin;
    public static event PlayerBallEvent OnPlayerBallReset;
    public static event PlayerBallEvent OnPlayerAimStart;
    public static event PlayerBallEvent OnGamePlayStart;
    public static event PlayerBallEvent OnGamePaused;
    public static event PlayerBallEvent OnGameResumed;
    public static event PlayerBallEvent OnLanguageChange;
    public static event PlayerBallEvent OnBonus;
    public static event CannonEvent OnCannonInstantiate;
    public static event ButtonLockHandler OnRateButtonLock;
    public static event ButtonLockHandler OnFBButtonLock;
    public static event ButtonLockHandler OnTwButtonLock;

    #endregion

    #region Unity Functions

    void Awake()
    {
        // Init connects the store once per launch and ignores later calls.
        StoreManagerMobile.Init();
    }

    void Start()
    {
        // A revive reloads the scene with "IR" at 1 and keeps the level reached; any other load
        // starts a new run.
        if (EncryptedPlayerPrefs.GetInt(Strings.IS_REVIVING) != 1)
        {
            EncryptedPlayerPrefs.SetInt(Strings.CURRENT_LEVEL_INDEX, 0);
        }
    }

    #endregion

    #region Public Methods

    public static void PlayerWin()
    {
        // Each win raises the level of this run, and the best level once it is passed.
        int level = EncryptedPlayerPrefs.GetInt(Strings.CURRENT_LEVEL_INDEX) + 1;
        EncryptedPlayerPrefs.SetInt(Strings.CURRENT_LEVEL_INDEX, level);
        if (level > EncryptedPlayerPrefs.GetInt(Strings.BEST_LEVEL_INDEX))
        {
            EncryptedPlayerPrefs.SetInt(Strings.BEST_LEVEL_INDEX, level);
            FindObjectOfType<UIControl>().ShowBestBanner();
        }

        if (OnPlayerBallWin != null)
            OnPlayerBallWin();
    }

    public static void PlayerMiss()
    {
        if (OnPlayerBallOut != null)
            OnPlayerBallOut();
    }

    public static void PlayerReset()
    {
        if (OnPlayerBallReset != null)
            OnPlayerBallReset();
    }

    public static void PlayerAimStart()
    {
        if (OnPlayerAimStart != null)
            OnPlayerAimStart();
    }

    public static void GamePlayStarted()
    {
        if (OnGamePlayStart != null)
            OnGamePlayStart();
    }

    public static void GamePaused()
    {
        if (OnGamePaused != null)
            OnGamePaused();
    }

    public static void GameResumed()
    {
        if (OnGameResumed != null)
            OnGameResumed();
    }

    public static void CannonInstantiated(GameObject cannon)
    {
        if (OnCannonInstantiate != null)
            OnCannonInstantiate(cannon);
    }

    public static void LanguageChanged()
    {
        if (OnLanguageChange != null)
            OnLanguageChange();
    }

    public static void LockRateButton()
    {
        if (OnRateButtonLock != null)
            OnRateButtonLock();
    }

    public static void LockFBButton()
    {
        if (OnFBButtonLock != null)
            OnFBButtonLock();
    }

    public static void LockTwButton()
    {
        if (OnTwButtonLock != null)
            OnTwButtonLock();
    }

    public static void LoadLevel(string levelName)
    {
        SceneManager.LoadScene(levelName);
    }

    #endregion
}

/// <summary>
/// Holds string constants shared across the game: animator parameter names, keys for values kept in
/// EncryptedPlayerPrefs, and achievement identifiers for Google Play Services. Some of these keys
/// also appear as literals elsewhere, for example "CP" in StoreManagerMobile and "IR" in
/// ThemeSelector, so a constant and its matching literal have to change together.
/// </summary>
public class Strings
{
    #region Animation strings

    /// <summary>
    /// Animator parameter names. They must match the parameters in the animator controllers, for
    /// example COME, which StartTransitionControl sets.
    /// </summary>
    public const string AIM = "AIM";
    public const string WHEEL = "WHEEL";
    public const string POP = "POP";
    public const string FIRE = "FIRE";
    public const string COME = "COME";
    public const string PAUSE_BUTTON_APPEAR = "PAUSEAPPEAR";
    public const string INFO_COME = "INFO_COME";
    public const string SETTINGS_COME = "SETTINGS_COME";
    public const string LANGUAGE_COME = "LANGUAGE_COME";
    public const string GIFT_COME = "GIFT_COME";
    public const string EMAIL_COME = "EMAIL_COME";

    #endregion

    #region Encripted Playerpref strings

    /// <summary>
    /// Stored keys must stay stable. Renaming one leaves values already saved under the old key
    /// unread.
    /// </summary>
    public const string BEST_LEVEL_INDEX = "BLI";
    public const string CURRENT_LEVEL_INDEX = "CLI";
    public const string COIN_COUNT = "CC";
    public const string SELECTED_CANNON = "SC";
    /// <summary>
    /// A cannon flag is this prefix plus the cannon index, with 1 meaning unlocked. For example,
    /// SKU_CANNON_04 is stored as "CP3".
    /// </summary>
    public const string CANNON_PURCHASE = "CP";  // unlock cannon purchase
    /// <summary>
    /// ThemeSelector checks this for 1 and keeps the previous theme instead of rolling a new one.
    /// </summary>
    public const string IS_REVIVING = "IR";
    /// <summary>
    /// ToggleTrackInitialize reads this key and ToggleFxInitialize reads AUDIO_FX. In both, 0
    /// starts the toggle off and any other value starts it on.
    /// </summary>
    public const string AUDIO_TRACK = "TR";
    public const string TOTAL_CASTLE_COUNT = "TCC";
    public const string REVIVE_COUNT = "RC";
    public const string SHELL_ON_FIRE = "BC";
    public const string RETRY_COUNT = "RTC";
    public const string IS_FIRST_TIME = "IFT";
    public const string SELECTED_LANGUAGE = "LN";
    public const string AUDIO_FX = "FX";
    public const string SELECTED_QUALITY = "SELECTED_QUALITY";
    public const string RATED = "RTD";
    public const string FB_SHARED = "FSRD";
    public const string TW_SHARED = "TSRD";
    public const string RATE_CLICK_TIME = "RT_TM";
    public const string FACEBOOK_CLICK_TIME = "FB_TM";
    public const string TWITTER_CLICK_TIME = "TW_TM";

    //AdMobManager 
    public const string REMOVE_AD = "bigapon_bhagao";
    /// <summary>
    /// Like the other keys, this text is the stored key name itself, so changing it changes which
    /// saved entry is read.
    /// </summary>
    public const string AD_VALUE = "bhege6e";

    #endregion

    #region achievement keys

    // google playService Achievement keys

    public const string retry10 = "achievement_retry_10_times";
    /// <summary>
    /// Achievement IDs for Google Play Services. They have to match the IDs configured for the game
    /// there.
    /// </summary>
    public const string retry100 = "achievement_retry_100";
    public const string shell500 = "achievement_500_shells";
    public const string shell1000 = "achievement_1000_shells";
    public const string shell2000 = "achievement_2000_shells";
    public const string shell5000 = "achievement_5000_shells";
    public const string hunt50 = "achievement_hunt_50";
    public const string hunt100 = "achievement_hunt_100";
    public const string hunt500 = "achievement_hunt_500";
    public const string hunt750 = "achievement_hunt_750";
    public const string hunt1000 = "achievement_hunt_1000";
    public const string hunt2000 = "achievement_hunt_2000";
    public const string vintageVagabond = "achievement_vintage_vagabond";
    public const string oldieArmored = "achievement_oldie_armored";
    public const string boomBluster = "achievement_boomboom_bluster";
    public const string attackingArtilary = "achievement_attacking_artillery";
    public const string softArtilary = "achievement_soft_artillery";
    public const string tanko101 = "achievement_tanko101";
    public const string repeato = "achievement_repeato";
    public const string beastHunter = "achievement_beastHunter";
    public const string warFury = "achievement_warFury";
    public const string nagrantTx = "achievement_nagrantTx";
    public const string elFurnace = "achievement_elFurnace";
    public const string revive1 = "achievement_revive_1";
    public const string revive5 = "achievement_revive_5";
    public const string shellonfire1 = "achievement_shell_on_fire_1";
    public const string shellonfire5 = "achievement_shell_on_fire_5";
    public const string shellonfire10 = "achievement_shell_on_fire_10";

    #endregion
}

/*
 * Sells and restores cannon unlocks through Android in-app billing. Init registers every cannon
 * SKU, subscribes to the purchase, setup and product-detail events, and connects to the store.
 * Once setup succeeds, product details are fetched and every owned cannon that is not yet flagged
 * locally gets unlocked. A successful purchase goes through UnlockProducts, which maps the SKU to
 * a cannon index, writes the encrypted "CP"+index flag, raises OnCannonPurchaseSuccessful and
 * updates the cannon achievement. All state is static, and Init does its setup only once.
 */
using System.Collections.Generic;
using UnityEngine;

public class StoreManagerMobile
{
    #region Delegates

    /// <summary>
    /// Receives the 1-based index of the unlocked cannon, for example 1 for SKU_CANNON_02.
    /// </summary>
    public delegate void CannonPurchaseSuccessfulHandler(int cannonIndex);
    public static event CannonPurchaseSuccessfulHandler OnCannonPurchaseSuccessful;

    #endregion

    #region Constants

    /// <summary>
    /// SKU order matters. Position i in cannonsSKU maps to the flag "CP"+(i+1), so SKU_CANNON_02
    /// gets index 1 and SKU_CANNON_11 gets index 10.
    /// </summary>
    public const string SKU_CANNON_02 = "com.dallevan.castlehunter.cannon2";
    public const string SKU_CANNON_03 = "com.dallevan.castlehunter.cannon3";
    public const string SKU_CANNON_04 = "com.dallevan.castlehunter.cannon4";
    public const string SKU_CANNON_05 = "com.dallevan.castlehunter.cannon5";
    public const string SKU_CANNON_06 = "com.dallevan.castlehunter.cannon6";
    public const string SKU_CANNON_07 = "com.dallevan.castlehunter.cannon7";
    public const string SKU_CANNON_08 = "com.dallevan.castlehunter.cannon8";
    public const string SKU_CANNON_09 = "com.dallevan.castlehunter.cannon9";
    public const string SKU_CANNON_10 = "com.dallevan.castlehunter.cannon10";
    public const string SKU_CANNON_11 = "com.dallevan.castlehunter.cannon11";

    #endregion

    #region Private Class Elements

    /// <summary>
    /// Guards Init, so products are added and events subscribed only once. Repeated calls return
    /// early.
    /// </summary>
    static bool isInitialized = false;

    /// <summary>
    /// Stays null until Init fills it. RetrieveProducsFinished walks it in this order.
    /// </summary>
    public static string[] cannonsSKU = null;

    static Dictionary<string, int> skuIndices = null;

    #endregion

    #region Handling Purchases

    public static void Init()
    {
        if (isInitialized)
            return;

        cannonsSKU = new string[] { SKU_CANNON_02, SKU_CANNON_03, SKU_CANNON_04, SKU_CANNON_05, SKU_CANNON_06,
                                    SKU_CANNON_07, SKU_CANNON_08, SKU_CANNON_09, SKU_CANNON_10, SKU_CANNON_11 };

        foreach (string cannonSKU in cannonsSKU)
            AndroidInAppPurchaseManager.Client.AddProduct(cannonSKU);

        // Listening for purchase and store connection events
        AndroidInAppPurchaseManager.ActionProductPurchased += OnTransactionComplete;
        AndroidInAppPurchaseManager.ActionBillingSetupFinished += onStoreKitInited;
        AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += RetrieveProducsFinished;

        // Connecting to store
        AndroidInAppPurchaseManager.Client.Connect();
        // Set after connecting, so a later Init call skips all of the setup above.
        isInitialized = true;
    }

    public static void buyItem(string productId)
    {
        // The outcome is handled in OnTransactionComplete through the ActionProductPurchased
        // subscription.
        AndroidInAppPurchaseManager.Client.Purchase(productId);
    }

    //Transation completed with response, not all transactions were declined
    static void OnTransactionComplete(BillingResult response)
    {
        //response.isSuccess will be true only if the transaction was not declined.
        if (response.isSuccess)
        {
            UnlockProducts(response.purchase.SKU);
        }
        else
        {
            // On a declined purchase, pending local notifications are cleared before the failure
            // popup is shown.
            UM_NotificationController.Instance.CancelAllLocalNotifications();
            UM_NotificationController.Instance.ShowNotificationPoup("Cannon Purchase", "Purchase failed!");
        }
    }

    //Store connected , we are reyd to go
    static void onStoreKitInited(BillingResult result)
    {
        // Unsubscribes itself, so only the first setup result is handled.
        AndroidInAppPurchaseManager.ActionBillingSetupFinished -= onStoreKitInited;

        if (!result.isSuccess)
        {
            return;
        }
        else AndroidInAppPurchaseManager.Client.RetrieveProducDetails();
    }

    #endregion

    #region Setting Unlocks

    static void RetrieveProducsFinished(BillingResult obj)
    {
        if (obj.isSuccess)
        {
            // Restores owned purchases. For example, i = 0 checks SKU_CANNON_02 against the flag
            // "CP1".
            for (int i = 0; i < cannonsSKU.Length; i++)
            {
                if (AndroidInAppPurchaseManager.Instance.Inventory.IsProductPurchased(cannonsSKU[i]))
                {
                    // Skips cannons already flagged as 1, so a restore does not raise the event or
                    // update the achievement again.
                    if (EncryptedPlayerPrefs.GetInt("CP" + (i + 1).ToString()) != 1)
                        UnlockProducts(cannonsSKU[i]);
                }
            }
        }
    }

    public static void UnlockProducts(string productIdentifier)
    {
        Debug.Log("Consume purchase succeded: " + productIdentifier);
        // Each case unlocks the index equal to the SKU's number minus one. An unknown SKU only
        // logs a warning.
        switch (productIdentifier)
        {
            case SKU_CANNON_02:
                UnlockCannon(1);
                CannonSelector.UpdateCannonAchievement(1);
                break;
            case SKU_CANNON_03:
                UnlockCannon(2);
                CannonSelector.UpdateCannonAchievement(2);
                break;
            case SKU_CANNON_04:
                UnlockCannon(3);
                CannonSelector.UpdateCannonAchievement(3);
                break;
            case SKU_CANNON_05:
                UnlockCannon(4);
                CannonSelector.UpdateCannonAchievement(4);
                break;
            case SKU_CANNON_06:
                UnlockCannon(5);
                CannonSelector.UpdateCannonAchievement(5);
                break;
            case SKU_CANNON_07:
                UnlockCannon(6);
                CannonSelector.UpdateCannonAchievement(6);
                break;
            case SKU_CANNON_08:
                UnlockCannon(7);
                CannonSelector.UpdateCannonAchievement(7);
                break;
            case SKU_CANNON_09:
                UnlockCannon(8);
                CannonSelector.UpdateCannonAchievement(8);
                break;
            case SKU_CANNON_10:
                UnlockCannon(9);
                CannonSelector.UpdateCannonAchievement(9);
                break;
            case SKU_CANNON_11:
                UnlockCannon(10);
                CannonSelector.UpdateCannonAchievement(10);
                break;
            default:
                Debug.LogWarning("Unknown SKU: " + productIdentifier);
                break;
        }
    }

    static void UnlockCannon(int cannonIndex)
    {
        // The "CP" prefix matches Strings.CANNON_PURCHASE, and the value 1 is what
        // RetrieveProducsFinished checks for.
        EncryptedPlayerPrefs.SetInt("CP" + cannonIndex, 1);  // Value set to true to unlock cannon

        // The null check skips raising the event when nothing is subscribed.
        if (OnCannonPurchaseSuccessful != null)
            OnCannonPurchaseSuccessful(cannonIndex);
    }

    #endregion
}

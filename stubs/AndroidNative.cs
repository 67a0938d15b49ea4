// Stand-in of the Android native plug-in's services the game calls: the store's billing, Google Play
// achievements, AdMob interstitials and share intents. Nothing is sent anywhere: each says through
// Debug.Log what it was asked. The store answers unpaid: it connects and retrieves products, owns
// nothing, and every purchase fails.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SA.Pattern
{
    public abstract class Singleton<T> where T : Singleton<T>, new()
    {
        static T self;

        public static T Instance
        {
            get { return self ?? (self = new T()); }
        }

        public static T instance
        {
            get { return Instance; }
        }
    }
}

public class GooglePurchaseTemplate
{
    public string SKU;
}

public class BillingResult
{
    public BillingResult(bool isSuccess, string sku)
    {
        this.isSuccess = isSuccess;
        purchase = new GooglePurchaseTemplate { SKU = sku };
    }

    public bool isSuccess { get; private set; }

    public GooglePurchaseTemplate purchase { get; private set; }
}

public class AndroidInventory
{
    readonly HashSet<string> purchased = new HashSet<string>();

    public bool IsProductPurchased(string sku)
    {
        return purchased.Contains(sku);
    }
}

public class AndroidInAppPurchaseManager : SA.Pattern.Singleton<AndroidInAppPurchaseManager>
{
    public static event Action<BillingResult> ActionProductPurchased;
    public static event Action<BillingResult> ActionBillingSetupFinished;
    public static event Action<BillingResult> ActionRetrieveProducsFinished;

    public AndroidInAppPurchaseManager()
    {
        Inventory = new AndroidInventory();
    }

    public static AndroidInAppPurchaseManager Client { get { return Instance; } }

    public AndroidInventory Inventory { get; private set; }

    public void AddProduct(string sku)
    {
        Debug.Log("AndroidInAppPurchaseManager.AddProduct: " + sku);
    }

    public void Connect()
    {
        Debug.Log("AndroidInAppPurchaseManager.Connect");
        // The setup result is raised inside Connect, before it returns, and always as a success;
        // with the real plug-in it arrives later from the billing service, so listeners here run
        // earlier than on a device.
        if (ActionBillingSetupFinished != null)
            ActionBillingSetupFinished(new BillingResult(true, null));
    }

    public void RetrieveProducDetails()
    {
        Debug.Log("AndroidInAppPurchaseManager.RetrieveProducDetails");
        if (ActionRetrieveProducsFinished != null)
            ActionRetrieveProducsFinished(new BillingResult(true, null));
    }

    public void Purchase(string sku)
    {
        Debug.Log("AndroidInAppPurchaseManager.Purchase: " + sku + " (unpaid)");
        if (ActionProductPurchased != null)
            ActionProductPurchased(new BillingResult(false, sku));
    }
}

public class GooglePlayManager : SA.Pattern.Singleton<GooglePlayManager>
{
    public void ShowAchievementsUI()
    {
        Debug.Log("GooglePlayManager.ShowAchievementsUI");
    }

    public void UnlockAchievement(string achievementId)
    {
        Debug.Log("GooglePlayManager.UnlockAchievement: " + achievementId);
    }

    public void IncrementAchievement(string achievementId, int numsteps)
    {
        Debug.Log("GooglePlayManager.IncrementAchievement: " + achievementId + " +" + numsteps);
    }
}

public enum GoogleGender
{
    Male
}

public enum AndroidMonth
{
    MARCH
}

public class AndroidAdMobController : SA.Pattern.Singleton<AndroidAdMobController>
{
    static void Asked(string what)
    {
        Debug.Log("AndroidAdMobController." + what);
    }

    public void SetInterstisialsUnitID(string unitId) { Asked("SetInterstisialsUnitID: " + unitId); }
    public void SetGender(GoogleGender gender) { Asked("SetGender: " + gender); }
    public void AddKeyword(string keyword) { Asked("AddKeyword: " + keyword); }
    public void SetBirthday(int year, AndroidMonth month, int day) { Asked("SetBirthday: " + year + " " + month + " " + day); }
    public void TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) { Asked("TagForChildDirectedTreatment: " + tagForChildDirectedTreatment); }
    public void StartInterstitialAd() { Asked("StartInterstitialAd"); }
    public void LoadInterstitialAd() { Asked("LoadInterstitialAd"); }
    public void ShowInterstitialAd() { Asked("ShowInterstitialAd"); }
}

public static class AndroidSocialGate
{
    public static void StartShareIntent(string caption, string message, string packageNamePattern)
    {
        Debug.Log("AndroidSocialGate.StartShareIntent to " + packageNamePattern + ": " + caption + " | " + message);
    }

    public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern)
    {
        Debug.Log("AndroidSocialGate.StartShareIntent to " + packageNamePattern + " with image " + texture.name + ": " + caption + " | " + message);
    }
}

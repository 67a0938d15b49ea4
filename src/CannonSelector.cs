/*
 * Runs the cannon selection screen: it shows a preview of one cannon at spawnPoint, lets the
 * player step through the list with wrap-around, and buys or selects the shown cannon. Ownership
 * is read from the "CP" plus index preference, and index 0 is always owned. Coins come from
 * CoinRepository, and the choice is saved under "SC" before the Main level loads. Purchases made
 * with coins raise OnCannonPurchaseSuccessful here. Store purchases come back through
 * StoreManagerMobile's event, which re-selects the bought cannon.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SmartLocalization;

public class CannonSelector : MonoBehaviour
{
	
	[SerializeField]
	private GameObject[] cannons;
	
	[SerializeField]
	private CannonInfo[] cannonInfos;
	
	[SerializeField]
	private GameObject buttonSelect;
	
	[SerializeField]
	private GameObject buttonPurchase;
	
	[SerializeField]
	private Text cannonName;
	
	[SerializeField]
	private Text cannonPrice;
	
	[SerializeField]
	private GameObject notification;
	
	[SerializeField]
	private Transform spawnPoint;
	
	private GameObject selectedCannon;
	
	private int selectedIndex;

	private int selectedCannonPrice;

	private int coinCount;

	private StoreManagerMobile store;

	public delegate void CannonPurchaseSuccessfulHandler (int cannonIndex);

	public static event CannonPurchaseSuccessfulHandler OnCannonPurchaseSuccessful;

	private void OnEnable ()
	{
		StoreManagerMobile.OnCannonPurchaseSuccessful += SelectCannon;
	}

	private void OnDisable ()
	{
		StoreManagerMobile.OnCannonPurchaseSuccessful -= SelectCannon;
	}

	private IEnumerator Start ()
	{
		// Resumes one frame later, then forces normal time scale before showing the stored cannon.
		yield return null;

		Time.timeScale = 1f;

		selectedIndex = CannonMemory.selectedCannon;
		SelectCannon (selectedIndex);

		//Unlock cannons achievements
		//If the player opens the "select cannon" he/she unlock "vintage vagabond" achievement
		GooglePlayManager.Instance.UnlockAchievement ("achievement_vintage_vagabond");
	}

	public void SelectAndPlay ()
	{
		CannonMemory.selectedCannon = selectedIndex;
		EncryptedPlayerPrefs.SetInt ("SC", selectedIndex);
		// canPlay is set only when the home screen is skipped.
		if (!CannonMemory.willShowHomeScreen) {
			CannonMemory.canPlay = true;
		}
		GameManager.LoadLevel ("Main");
	}

	public void Back ()
	{
		if (!CannonMemory.willShowHomeScreen && !CannonMemory.canPlay) {
			CannonMemory.canPlay = true;
		}
		GameManager.LoadLevel ("Main");
	}

	public void SelectNextCannon ()
	{
		// Wraps around: from the last index the next one is 0, and from 0 the previous one is the
		// last.
		if (selectedIndex >= cannons.Length - 1) {
			SelectCannon (0);
		} else {
			SelectCannon (selectedIndex + 1);
		}
	}

	public void SelectPreviousCannon ()
	{
		if (selectedIndex <= 0) {
			SelectCannon (cannons.Length - 1);
		} else {
			SelectCannon (selectedIndex - 1);
		}
	}

	public void SelectCannon (int index)
	{
		// The old preview is removed before a new one is spawned, so only one cannon is shown at a
		// time.
		Destroy (selectedCannon);
		
		selectedCannon = Instantiate (cannons [index], spawnPoint.position, Quaternion.identity) as GameObject;
		
		selectedIndex = index;
		
		if (EncryptedPlayerPrefs.GetInt ("CP" + selectedIndex.ToString ()) == 1 || index == 0) {//0 is the free cannon
			
			buttonSelect.SetActive (true);
			buttonPurchase.SetActive (false);
			notification.SetActive (false);
			
		} else {
			
			buttonSelect.SetActive (false);
			buttonPurchase.SetActive (true);
			// The price is kept for PurchaseCannon, which reads the value this branch last set.
			selectedCannonPrice = cannonInfos [index].cannonPrice;

			coinCount = GetComponent<CoinRepository> ().coinCount;

			// The notification shows only when the price exceeds the coin count: a price of 120
			// against 100 coins shows it, and 100 against 100 does not.
			if (selectedCannonPrice > coinCount) {
				notification.SetActive (true);
			} else {
				notification.SetActive (false);
			}
		}
		
		cannonName.text = cannonInfos [index].cannonName; //get name from cannonInfos
		cannonPrice.text = LanguageManager.Instance.GetTextValue ("Badges") + " : " + cannonInfos [index].cannonPrice.ToString ();
	}

	public void PurchaseCannon ()
	{
		coinCount = GetComponent<CoinRepository> ().coinCount;

		// Without enough coins the store purchase is used; the SKU list skips the free cannon, so
		// index 3 maps to cannonsSKU[2].
		if (selectedCannonPrice > coinCount) {
			StoreManagerMobile.buyItem (StoreManagerMobile.cannonsSKU [selectedIndex - 1]);
		} else {
			PurchaseCannonWithCoin ();
		}
	}
	
	private void PurchaseCannonWithCoin ()
	{
		// Marks the cannon owned, stores the reduced coin total under "CC", refreshes
		// CoinRepository and re-selects the cannon so the Select button replaces Purchase.
		EncryptedPlayerPrefs.SetInt ("CP" + selectedIndex.ToString (), 1);
		coinCount -= selectedCannonPrice;
		EncryptedPlayerPrefs.SetInt ("CC", coinCount);

		GetComponent<CoinRepository> ().UpdateCoinCount ();
		SelectCannon (selectedIndex);

		if (OnCannonPurchaseSuccessful != null) {
			OnCannonPurchaseSuccessful (selectedIndex);
		}
	}

	public static void UpdateCannonAchievement (int index)
	{
		// Indexes 1 to 10 each unlock one achievement; any other index, including the free cannon
		// 0, unlocks none.
		switch (index) {
		case 1:
			//Achievement Oldie Armored
			GooglePlayManager.Instance.UnlockAchievement ("achievement_oldie_armored");
			break;
		case 2:
			//Achievement Boomboom Bluster
			GooglePlayManager.Instance.UnlockAchievement ("achievement_boomboom_bluster");
			break;
		case 3:
			//Achievement Attacking Artillery
			GooglePlayManager.Instance.UnlockAchievement ("achievement_attacking_artillery");
			break;
		case 4:
			//Achievement Soft Artillery
			GooglePlayManager.Instance.UnlockAchievement ("achievement_soft_artillery");
			break;
		case 5:
			//Achievement Tanko101
			GooglePlayManager.Instance.UnlockAchievement ("achievement_tanko101");
			break;
		case 6:
			GooglePlayManager.Instance.UnlockAchievement ("achievement_repeato");
			break;
		case 7:
			//Achievement beast hunter
			GooglePlayManager.Instance.UnlockAchievement ("achievement_beastHunter");
			break;
		case 8:
			//Achievement War fury
			GooglePlayManager.Instance.UnlockAchievement ("achievement_warFury");
			break;
		case 9:
			//Achievement Nagrant TX
			GooglePlayManager.Instance.UnlockAchievement ("achievement_nagrantTx");
			break;
		case 10:
			GooglePlayManager.Instance.UnlockAchievement ("achievement_elFurnace");
			break;
		}
	}

	public void RestorePurchases ()
	{
		// Only a paid cannon that the store inventory reports as bought is unlocked again.
		if (selectedIndex > 0 && AndroidInAppPurchaseManager.Instance.Inventory.IsProductPurchased (StoreManagerMobile.cannonsSKU [selectedIndex - 1])) {
			StoreManagerMobile.UnlockProducts (StoreManagerMobile.cannonsSKU [selectedIndex - 1]);
		}
	}

	private void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Back ();
		}
	}
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the badge count stored under "CC" and shows it.
/// </summary>
public class CoinRepository : MonoBehaviour
{
	[SerializeField]
	private Text coinText;

	public int coinCount;

	private void Awake ()
	{
		UpdateCoinCount ();
	}

	public void UpdateCoinCount ()
	{
		// Read again from storage, so a purchase or a reward elsewhere shows at once.
		coinCount = EncryptedPlayerPrefs.GetInt ("CC");
		coinText.text = coinCount.ToString ();
	}
}

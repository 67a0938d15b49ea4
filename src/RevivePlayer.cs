/*
 * Pays for a revive: it flags "IR", deducts 50 from "CC", counts revives toward achievements, then
 * retries through the child UIControl. Start loads the saved count and resets "IR" a frame later.
 */
using UnityEngine;
using System.Collections;
using SA.Pattern;

public class RevivePlayer : MonoBehaviour
{
	private int reviveCount;

	IEnumerator Start()
	{
		reviveCount = EncryptedPlayerPrefs.GetInt ("RC", 0);
		// Waiting one frame leaves a previous revive's "IR" readable during the first frame.
		yield return null;
		EncryptedPlayerPrefs.SetInt ("IR",0);
	}



    public void Revive()
    {
		EncryptedPlayerPrefs.SetInt ("IR",1);

        UIControl uiControl = this.GetComponentInChildren<UIControl>();
		int coinCount = EncryptedPlayerPrefs.GetInt ("CC");
		EncryptedPlayerPrefs.SetInt ("CC",coinCount - 50) ;



		reviveCount++;
		EncryptedPlayerPrefs.SetInt ("RC",reviveCount);

		// Exact equality unlocks each achievement only on the first and fifth revive.
		if (reviveCount == 1) {
			Singleton<GooglePlayManager>.Instance.UnlockAchievement("achievement_revive_1");
		}

		if (reviveCount == 5) {
			Singleton<GooglePlayManager>.Instance.UnlockAchievement("achievement_revive_5");
		}
        uiControl.ButtonRetry();
    }
}

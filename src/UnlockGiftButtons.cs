using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The serialized choice picks which lock event and which stored flag this button obeys.
/// </summary>
public class UnlockGiftButtons : MonoBehaviour {
		
	[SerializeField]
	private Buttons button;
	
	[SerializeField]enum Buttons{
		RATE,
		FACEBOOK,
		TWITTER
	};

	void OnEnable(){
		GameManager.OnRateButtonLock +=new GameManager.ButtonLockHandler(LockRateButton);
		GameManager.OnFBButtonLock += new GameManager.ButtonLockHandler(LockFaceBookButton);
		GameManager.OnTwButtonLock += new GameManager.ButtonLockHandler (LockTwitterButton);
	}
	/// <summary>
	/// Handlers are removed here so a disabled button gets no callbacks; a fresh delegate matches
	/// by target and method.
	/// </summary>
	void OnDisable(){
		GameManager.OnRateButtonLock -= new GameManager.ButtonLockHandler(LockRateButton);
		GameManager.OnFBButtonLock -= new GameManager.ButtonLockHandler(LockFaceBookButton);
		GameManager.OnTwButtonLock -= new GameManager.ButtonLockHandler (LockTwitterButton);
	}
	
	/// <summary>
	/// Every button hears all three events; only the matching type locks.
	/// </summary>
	void LockTwitterButton(){
		if(button == Buttons.TWITTER){
			Lock ();
		}
	}
	
	void LockFaceBookButton(){
		if(button == Buttons.FACEBOOK){
			Lock();
		}
	}
	
	void LockRateButton(){
		if(button == Buttons.RATE){
			Lock ();
		}
	}
	
	// Use this for initialization
	void Start () {
		
		switch (button) {
		case Buttons.RATE:
				// No timer here: a flag of 1 keeps the rate button locked.
				if(EncryptedPlayerPrefs.GetInt("RTD")==1){
					Lock ();
				}
				break;
		case Buttons.FACEBOOK:
				if(EncryptedPlayerPrefs.GetInt("FSRD")==1){
					Unlock("FSRD","FB_TM");	
				}
				break;
		case Buttons.TWITTER:
				if(EncryptedPlayerPrefs.GetInt("TSRD")==1){
					Unlock("TSRD","TW_TM");	
				}
				break;	
		}
			
	}
	
	void Lock()
	{
		GetComponent<Button> ().interactable = false;
		Image[] images = GetComponentsInChildren<Image> ();
		Text[] texts = GetComponentsInChildren<Text> ();
		foreach (Image image in images)
			image.color = new Color (image.color.r, image.color.g, image.color.b, 0.5f);
		
			foreach (Text text in texts)
				text.color = new Color (text.color.r, text.color.g, text.color.b, 0.5f);
	}
	
	void Unlock(string buttonPref, string prefString)
	{
		System.DateTime time = System.DateTime.UtcNow;
		if(System.DateTime.TryParse(EncryptedPlayerPrefs.GetString(prefString), out time))
		{ //if something has already been put in this key in
			//playerprefs System.DateTime TryParse will convert the string 
			//and return true if its OK
			time = System.DateTime.Parse(EncryptedPlayerPrefs.GetString(prefString));
			// Unlocks once seven hours have passed, e.g. a time stored as 10:00 UTC unlocks after
			// 17:00 UTC.
			if(time.AddHours(7).CompareTo(System.DateTime.UtcNow) < 0) 
			{
				//unlock by making the player pref zero
				EncryptedPlayerPrefs.SetInt(buttonPref,0);
			}
			else
			{
				Lock ();
			}       
			
		}
		else 
		{//if no Data Exists in the playerprefs key remember to set it to zero too
			// An empty or unparsable time means no wait.
			EncryptedPlayerPrefs.SetInt(buttonPref,0);
		}
	}

}

/*
 * At start, sets this object's Toggle from the stored audio track flag: off when the flag is 0, on
 * for any other value.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleTrackInitialize : MonoBehaviour
{
    Toggle toggle;

    void Start()
    {
        toggle = GetComponent<Toggle>();
        // All properties only accessed through Encrypted PlayerPref
        if (EncryptedPlayerPrefs.GetInt(Strings.AUDIO_TRACK) == 0)
        {
            toggle.isOn = false;
        }
        else
        {
            toggle.isOn = true;
        }
    }
}

/*
 * At start, sets this object's Toggle from the stored effects flag: 0 turns it off and any other
 * value turns it on.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleFxInitialize : MonoBehaviour
{
    Toggle toggle;

    void Start()
    {
        toggle = GetComponent<Toggle>();
        if (EncryptedPlayerPrefs.GetInt(Strings.AUDIO_FX) == 0)
        {
            toggle.isOn = false;
        }
        else
        {
            toggle.isOn = true;
        }
    }
}

/*
 * Saves the effects toggle as FX, with 1 when the toggle is on; the cannon scripts play sounds
 * only when FX is 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioFxControl : MonoBehaviour
{
    public void ToggleFx(Toggle toggle)
    {
        if (toggle.isOn)
        {
            EncryptedPlayerPrefs.SetInt("FX", 1);
        }
        else
        {
            EncryptedPlayerPrefs.SetInt("FX", 0);
        }
    }
}

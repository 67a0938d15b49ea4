/*
 * Shows the tick object if the cannon at cannonIndex is saved as purchased, and the taka object
 * otherwise. It refreshes at Start and after every purchase event from either the store or the
 * cannon selector.
 */
using UnityEngine;

public class ButtonTickTaka : MonoBehaviour
{
    [SerializeField]
    private GameObject buttonTick;
    [SerializeField]
    private GameObject buttonTaka;
    [SerializeField]
    private int cannonIndex;

    void OnEnable()
    {
        StoreManagerMobile.OnCannonPurchaseSuccessful += Decide;
        CannonSelector.OnCannonPurchaseSuccessful += Decide;
    }
    void OnDisable()
    {
        StoreManagerMobile.OnCannonPurchaseSuccessful -= Decide;
        CannonSelector.OnCannonPurchaseSuccessful -= Decide;
    }

    void Start()
    {
        Decide(cannonIndex);
    }

    /// <summary>
    /// The selected argument is not used. Every purchase rechecks this button's own key; for
    /// example, index 3 reads CP3.
    /// </summary>
    private void Decide(int selected)
    {
        if (EncryptedPlayerPrefs.GetInt("CP" + cannonIndex) == 1)
        {
            buttonTick.SetActive(true);
            buttonTaka.SetActive(false);
        }
        else
        {
            buttonTick.SetActive(false);
            buttonTaka.SetActive(true);
        }
    }
}

/*
 * When the player's ball goes out, picks a random theme index into the static selectedTheme. This
 * happens at most once per cannon instantiation, because CanSelect re-arms it. While reviving, the
 * previous theme is kept.
 */
using UnityEngine;

public class ThemeSelector : MonoBehaviour
{
    public static int selectedTheme = 0;

    [SerializeField]
    int numberOfThemes = 1;
    int previousTheme;
    bool canSelectTheme = true;

    void Awake()
    {

    }

    void OnEnable()
    {
        GameManager.OnPlayerBallOut += SelectTheme;
        GameManager.OnCannonInstantiate += CanSelect;
    }

    void OnDisable()
    {
        GameManager.OnPlayerBallOut -= SelectTheme;
        GameManager.OnCannonInstantiate -= CanSelect;
    }

    void SelectTheme()
    {
        if (canSelectTheme)
        {
            canSelectTheme = false;

            if (EncryptedPlayerPrefs.GetInt("IR") == 1)
            {
                selectedTheme = previousTheme;
                return;
            }

            do
            {
                // With more than one theme, rolls again until the pick differs from the last one.
                // For example, with 3 themes and a previous pick of 1, the result is 0 or 2. With
                // one theme the result is always 0.
                selectedTheme = Random.Range(0, numberOfThemes);
            }
            while (numberOfThemes > 1 && selectedTheme == previousTheme);
            previousTheme = selectedTheme;
        }
    }

    void CanSelect(GameObject cannonGO)
    {
        canSelectTheme = true;
    }

}

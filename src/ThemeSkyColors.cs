/*
 * At start, gives this renderer a new copy of its material and sets the copy's low and high colors
 * from the selected theme's entry.
 */
using UnityEngine;

public class ThemeSkyColors : MonoBehaviour
{
    #region  Inspector Variables

    [SerializeField]
    ThemeColors[] colors = new ThemeColors[0];

    #endregion

    void Start()
    {
        var rend = GetComponent<Renderer>();
        var mat = rend.material;
        var newMat = new Material(mat);
        rend.material = newMat;

        // The colors array needs an entry for every theme index ThemeSelector can pick.
        newMat.SetColor("_ColorLow", colors[ThemeSelector.selectedTheme].colorLow);
        newMat.SetColor("_ColorHigh", colors[ThemeSelector.selectedTheme].colorHigh);
    }
}

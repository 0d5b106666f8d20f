/*
 * Colors a Text with the light or dark inspector color depending on the plugin's dark mode flag.
 * The color is applied at Awake and again each time a per-frame poll finds the flag changed.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorThemeText : MonoBehaviour
{
    public Color LightTheme;
    public Color DarkTheme;

    public Text ObjectRenderer;

    bool lastDarkMode = false;

    private void Awake()
    {
        if (ObjectRenderer == null)
        {
            ObjectRenderer = GetComponent<Text>();
        }
        // The alphas are set to 1 only after this first apply, so full opacity takes effect from
        // the next theme change onward.
        UpdateColors();
        LightTheme.a = 1;
        DarkTheme.a = 1;
    }

    private void Update()
    {
        if (lastDarkMode != MyPlugin.IsDarkModeSet())
        {
            UpdateColors();
        }
    }

    void UpdateColors()
    {
        if (MyPlugin.IsDarkModeSet())
        {
            ObjectRenderer.color = DarkTheme;
        }
        else
        {
            ObjectRenderer.color = LightTheme;
        }
        lastDarkMode = MyPlugin.IsDarkModeSet();
    }
}

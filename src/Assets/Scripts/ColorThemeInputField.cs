/*
 * Applies a dark ColorBlock to an InputField while the plugin reports dark mode, and otherwise
 * restores the colors it had at Awake. It rechecks each frame and updates only on a change.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorThemeInputField : MonoBehaviour
{
    public ColorBlock DarkTheme;
    public InputField ObjectRenderer;
    ColorBlock originalColors;
    bool lastDarkMode;

    private void Awake()
    {
        // Saved first, because once UpdateColors runs in dark mode the field's own colors are
        // overwritten.
        originalColors = ObjectRenderer.colors;
        UpdateColors();
    }

    private void Update()
    {
        if (lastDarkMode != MyPlugin.IsDarkModeSet())
        {
            UpdateColors();
        }
    }

    private void UpdateColors()
    {
        if (MyPlugin.IsDarkModeSet())
        {
            ObjectRenderer.colors = DarkTheme;
        }
        else
        {
            ObjectRenderer.colors = originalColors;
        }
        lastDarkMode = MyPlugin.IsDarkModeSet();
    }
}

/*
 * Sets an Image's color to the light or dark inspector color. It checks the plugin's dark mode
 * flag every frame and only reassigns when the flag has changed since the last apply.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorThemeImage : MonoBehaviour
{
    public Color LightTheme;

    public Color DarkTheme;

    public Image ObjectRenderer;

    bool lastDarkMode = false;

    private void Awake()
    {
        // Falls back to an Image on the same object when none is assigned in the inspector.
        if(ObjectRenderer == null)
        {
            ObjectRenderer = GetComponent<Image>();
        }
        UpdateColor();
    }

    private void Update()
    {
        if(lastDarkMode != MyPlugin.IsDarkModeSet())
        {
            UpdateColor();
        }
    }

    void UpdateColor()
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

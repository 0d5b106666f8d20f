/*
 * Switches a Skybox component's material between the light and dark inspector materials to follow
 * the plugin's dark mode flag. The material is applied at Awake and again whenever a per-frame
 * check sees the flag change.
 */
using UnityEngine;

public class ColorThemeSkybox : MonoBehaviour
{
    public Material LightTheme;
    public Material DarkTheme;
    public Skybox ObjectRenderer;

    bool lastDarkMode = false;

    private void Awake()
    {
        UpdateColors();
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
            ObjectRenderer.material = DarkTheme;
        }
        else
        {
            ObjectRenderer.material = LightTheme;
        }
        lastDarkMode = MyPlugin.IsDarkModeSet();
    }
}

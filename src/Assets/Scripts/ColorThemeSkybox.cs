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
        if (lastDarkMode != MyPlugin.IsDakModeSet())
        {
            UpdateColors();
        }
    }

    void UpdateColors()
    {
        if (MyPlugin.IsDakModeSet())
        {
            ObjectRenderer.material = DarkTheme;
        }
        else
        {
            ObjectRenderer.material = LightTheme;
        }
        lastDarkMode = MyPlugin.IsDakModeSet();
    }
}

// The start: does the host's part. Builds the scene as the scene file would hold it, runs the player
// loop, takes typed commands as the user's taps and prints the screen as text after each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class App
{
    // the type colours, in PokeType order
    const string TypeColors = "A8A77A EE8130 6390F0 F7D02C 7AC74C 96D9D6 C22E28 A33EA1 E2BF65 A98FF3 F95587 A6B91A B6A136 735797 6F35FC 705746 B7B7CE D685AD";

    public SelectedTypes Selected;
    public ButtonController Grid;
    public SelectionBarController Bar;
    public Pokedex Dex;
    public JsonReader Reader;
    public InputField Search;
    public GameObject ScrollView, Results;
    Dropdown dropdown;
    Button reset;
    Text title;
    Image background;
    Skybox sky;

    public App()
    {
        PlayerLoop.Clear();
        GameObject canvas = Make("Canvas");
        canvas.AddComponent<CanvasScaler>().referenceResolution = new Vector2(1080, 1920);

        background = Make("Background", canvas).AddComponent<Image>();
        ColorThemeImage backgroundTheme = background.gameObject.AddComponent<ColorThemeImage>();
        backgroundTheme.LightTheme = Color.white;
        backgroundTheme.DarkTheme = new Color(0.1f, 0.1f, 0.1f);

        // the theme wakes before the fade, as in the scene
        title = Make("Title", canvas).AddComponent<Text>();
        title.text = "Type Chart";
        ColorThemeText titleTheme = title.gameObject.AddComponent<ColorThemeText>();
        titleTheme.LightTheme = Color.black;
        titleTheme.DarkTheme = Color.white;
        // FadeIn is added after the theme, and the player loop walks each object's components in
        // the order they were added, so the theme's Awake runs first.
        title.gameObject.AddComponent<FadeIn>();

        GameObject bar = Make("SelectionBar", canvas);
        bar.GetComponent<RectTransform>().sizeDelta = new Vector2(1080, 120);
        Bar = bar.AddComponent<SelectionBarController>();
        Bar.LeftFill = Make("LeftFill", bar).AddComponent<Image>();
        Bar.RightFill = Make("RightFill", bar).AddComponent<Image>();
        // Image starts with fillAmount 1 in this setup, so both fills would show as full until
        // zeroed here.
        Bar.LeftFill.fillAmount = Bar.RightFill.fillAmount = 0;

        GameObject chart = Make("TypeChart");
        TypeChart typeChart = chart.AddComponent<TypeChart>();
        // SelectedTypes is given the bar and two new Text objects that hang under the bar, and
        // both texts start as "None", which is the first thing Screen prints.
        Selected = chart.AddComponent<SelectedTypes>();
        Selected.SelectionBar = Bar;
        Selected.Type1 = Make("Type1", bar).AddComponent<Text>();
        Selected.Type2 = Make("Type2", bar).AddComponent<Text>();
        Selected.Type1.text = Selected.Type2.text = "None";

        // the prefabs wait under an inactive object, so they never run themselves
        GameObject prefabs = Make("Prefabs");
        prefabs.SetActive(false);
        // Objects under the inactive Prefabs parent are skipped by every Frame; Instantiate gives
        // each copy a null parent, so copies come out active.
        GameObject typeButton = Make("TypeButton", prefabs);
        ButtonData data = typeButton.AddComponent<ButtonData>();
        data.Background = Make("Background", typeButton);
        data.Background.AddComponent<Renderer>();
        // Tap sends its pointer messages to Background itself, so OnClick must sit on this object
        // and not on the button root.
        data.Background.AddComponent<OnClick>();
        data.Name = Make("Name", typeButton).AddComponent<TextMesh>();
        data.DamageText = Make("DamageText", typeButton).AddComponent<TextMesh>();
        data.CritBackground = Make("CritBackground", typeButton);
        data.CritBackground.AddComponent<Renderer>();
        // Screen reports "crit" from this object's own active flag, so it starts switched off.
        data.CritBackground.SetActive(false);
        GameObject result = Make("Result", prefabs);
        result.AddComponent<Button>();
        Make("Text", result).AddComponent<Text>();

        GameObject grid = Make("Buttons");
        Grid = grid.AddComponent<ButtonController>();
        Grid.ButtonPrefab = typeButton;
        // Each space-separated code takes the PokeType of its position, so the 18 codes must stay
        // in enum order; a code that is not hex makes Convert.ToInt32 throw here.
        Grid.Buttons = TypeColors.Split(' ').Select((hex, i) => new ButtonController.ColorData { pokeType = (PokeType)i, color = FromHex(hex) }).ToArray();
        grid.AddComponent<ScaleOnStart>();
        Selected.BtnController = Grid;

        GameObject dex = Make("Pokedex");
        Dex = dex.AddComponent<Pokedex>();
        Reader = dex.AddComponent<JsonReader>();
        Dex.JsonLogic = Reader;
        Dex.ChartLookUp = typeChart;
        // Entries starts as an empty array, so Main's count reads 0 rather than failing if nothing
        // has replaced it yet.
        Dex.Data.Entries = new PokeData[0];
        Reader.PokedexHook = Dex;

        GameObject input = Make("InputField", canvas);
        Search = input.AddComponent<InputField>();
        Search.colors.normalColor = Color.white;
        ColorThemeInputField inputTheme = input.AddComponent<ColorThemeInputField>();
        inputTheme.ObjectRenderer = Search;
        inputTheme.DarkTheme.normalColor = Color.gray;
        ScrollView = Make("Scroll View", canvas);
        // The scroll view starts hidden; Screen prints the list and pick accepts a name only while
        // it is active in the hierarchy.
        ScrollView.SetActive(false);
        Results = Make("Content", ScrollView);
        Make("Scrollbar", ScrollView).AddComponent<Scrollbar>();
        SearchField field = input.AddComponent<SearchField>();
        field.InputField = Search;
        field.ButtonParent = Results;
        field.ButtonPrefab = result;
        field.ScrollObject = ScrollView;
        field.Dex = Dex;

        GameObject types = Make("Dropdown", canvas);
        dropdown = types.AddComponent<Dropdown>();
        // The weakness command matches against this dropdown's options, so while the list is empty
        // every name is reported as unknown.
        types.AddComponent<ButtonType>().Chart = typeChart;

        reset = Make("Reset", canvas).AddComponent<Button>();
        // The reset command invokes this same event, so typed and tapped resets take one path.
        reset.onClick.AddListener(Selected.ResetAll);
        reset.colors.normalColor = Color.white;
        ColorThemeButton resetTheme = reset.gameObject.AddComponent<ColorThemeButton>();
        resetTheme.ObjectRenderer = reset;
        resetTheme.DarkTheme.normalColor = Color.gray;

        GameObject camera = Make("Main Camera");
        sky = camera.AddComponent<Skybox>();
        ColorThemeSkybox skyTheme = camera.AddComponent<ColorThemeSkybox>();
        skyTheme.ObjectRenderer = sky;
        // Only the names differ between the two materials, and Screen prints the sky's name to
        // show which one is set.
        skyTheme.LightTheme = new Material { name = "Day" };
        skyTheme.DarkTheme = new Material { name = "Night" };

        // long enough for the title and the buttons to come in
        Frames(150);
    }

    static GameObject Make(string name, GameObject parent = null)
    {
        GameObject g = new GameObject(name);
        // A null parent makes the object a root; SetParent with null only detaches it.
        g.transform.SetParent(parent?.transform);
        return g;
    }

    static Color FromHex(string hex)
    {
        // For 102030 this gives 0x102030; shifting right by 16 leaves 16, (>> 8) & 255 gives 32
        // and & 255 gives 48, each then divided by 255.
        int rgb = Convert.ToInt32(hex, 16);
        return new Color((rgb >> 16) / 255f, (rgb >> 8 & 255) / 255f, (rgb & 255) / 255f);
    }

    /// <summary>
    /// Alpha is dropped; 0.5 becomes 127.5, which Math.Round takes to the even 128, so gray prints
    /// as #808080.
    /// </summary>
    static string Hex(Color c) => "#" + string.Concat(new[] { c.r, c.g, c.b }.Select(v => ((int)Math.Round(v * 255)).ToString("X2")));

    static void Frames(int count)
    {
        // Each Frame advances game time by 1/60 s, so 150 frames are 2.5 s and 60 frames are 1 s.
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.Frame();
        }
    }

    static IEnumerable<GameObject> Children(GameObject g) => Enumerable.Range(0, g.transform.childCount).Select(i => g.transform.GetChild(i).gameObject);

    IEnumerable<ButtonData> Buttons() => Children(Grid.gameObject).Select(b => b.GetComponent<ButtonData>());

    // the pointer over the object, the button down in that frame, then the pointer away
    static void Tap(GameObject target)
    {
        target.SendMessage("OnMouseOver");
        Input.mouseButtonDown = true;
        PlayerLoop.Frame();
        // The flag must drop before the next Frame, or every later frame would read as a fresh
        // press.
        Input.mouseButtonDown = false;
        target.SendMessage("OnMouseExit");
    }

    public bool Command(string line)
    {
        // Splitting into at most two parts keeps spaces inside the argument, so "search mr mime"
        // searches for "mr mime"; the command word itself is matched case-sensitively.
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "click":
                // Buttons are found by their shown name with case ignored, so "click fire" taps
                // the Fire button.
                ButtonData button = Buttons().FirstOrDefault(b => b.Name.text.Equals(arg, StringComparison.OrdinalIgnoreCase));
                if (button == null)
                {
                    return Say("unknown type: " + arg);
                }
                Tap(button.Background);
                break;
            case "search":
                Search.text = arg;
                break;
            case "pick":
                GameObject name = ScrollView.activeInHierarchy ? Children(Results).FirstOrDefault(r => r.GetComponentInChildren<Text>().text.Equals(arg, StringComparison.OrdinalIgnoreCase)) : null;
                if (name == null)
                {
                    return Say("not in the list: " + arg);
                }
                // The result's listener is invoked directly; no pointer messages or frames are
                // involved.
                name.GetComponent<Button>().onClick.Invoke();
                break;
            case "advantages":
                // Only the exact word "on" turns this on; anything else, including no argument,
                // turns it off, and RefreshView redraws at once.
                Selected.CheckAdvantages = arg == "on";
                Selected.RefreshView();
                break;
            case "reset":
                reset.onClick.Invoke();
                break;
            case "weakness":
                int index = dropdown.options.FindIndex(o => o.Equals(arg, StringComparison.OrdinalIgnoreCase));
                if (index < 0)
                {
                    return Say("unknown type: " + arg);
                }
                // The stub dropdown tells its listeners only when the index changes, so picking
                // the entry already selected does nothing.
                dropdown.value = index;
                break;
            case "dark":
                AndroidJavaObject.NightMode = arg == "on";
                break;
            default:
                return Say("unknown command: " + line + " (click, search, pick, advantages, reset, weakness, dark)");
        }
        // A rejected command returns before this, so no frames pass and Main prints no screen.
        Frames(60);
        return true;
    }

    static bool Say(string message)
    {
        Console.WriteLine(message);
        // Returning false tells Main to skip printing the screen.
        return false;
    }

    public string Screen()
    {
        StringBuilder s = new StringBuilder();
        s.AppendLine($"bar: {Selected.Type1.text} | {Selected.Type2.text}   left {Bar.LeftFill.fillAmount:0.0} {Hex(Bar.LeftFill.color)}   right {Bar.RightFill.fillAmount:0.0} {Hex(Bar.RightFill.color)}");
        foreach (ButtonData b in Buttons())
        {
            // Color equality compares all four channels, so a white name with reduced alpha does
            // not count as lit.
            string lit = b.Name.color.Equals(Color.white) ? "lit" : "";
            string crit = b.CritBackground.activeSelf ? "crit" : "";
            // The padding lines up the columns, and TrimEnd removes the blanks left when lit,
            // damage or crit are empty.
            s.AppendLine($"  {b.Name.text,-9} {Hex(b.Background.GetComponent<Renderer>().material.color)} {lit,-3} {b.DamageText.text,-2} {crit}".TrimEnd());
        }
        if (ScrollView.activeInHierarchy)
        {
            s.AppendLine("list: " + string.Join(", ", Children(Results).Select(r => r.GetComponentInChildren<Text>().text)));
        }
        s.AppendLine($"theme: title {Hex(title.color)}, background {Hex(background.color)}, search {Hex(Search.colors.normalColor)}, reset {Hex(reset.colors.normalColor)}, sky {sky.material.name}");
        return s.ToString();
    }

    static void Main()
    {
        App app = new App();
        // The constructor has already run its 150 frames, so these counts show the state after
        // start-up.
        Console.WriteLine($"{app.Buttons().Count()} type buttons, {app.Dex.Data.Entries.Length} Pokémon loaded");
        Console.Write(app.Screen());
        // ReadLine gives null at end of input, so a piped file of commands runs to its end and the
        // program exits.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            if (app.Command(line))
            {
                Console.Write(app.Screen());
            }
        }
    }
}

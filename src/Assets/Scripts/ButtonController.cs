/*
 * Builds one type button per inspector entry under this object, lays them out in a grid, and then
 * recolors the buttons and sets their damage multipliers when called with selection and damage
 * data. Buttons, dataDict and ButtonList all follow the order of the inspector array, so
 * ButtonList[i] matches Buttons[i] and entry i of any damage chart. Awake must run before
 * UpdateColors, UpdateDamage or either reset, because it creates the list.
 */
using System.Collections.Generic;
using UnityEngine;


public class ButtonController : MonoBehaviour
{
    public Color UnselectedColor = Color.gray;
    [System.Serializable]
    public struct ColorData
    {
        public PokeType pokeType;
        public Color color;
    }

    public ColorData[] Buttons;
    Dictionary<PokeType, Color> dataDict;
    public GameObject ButtonPrefab;
    List<GameObject> ButtonList;

    private void Awake()
    {
        Application.targetFrameRate = 60;
        ButtonList = new List<GameObject>();
        dataDict = new Dictionary<PokeType, Color>();
        foreach(var data in Buttons)
        {
            // Dictionary.Add throws on a duplicate key, so each PokeType may appear only once in
            // Buttons.
            dataDict.Add(data.pokeType, data.color);
        }
        GenerateButtons();
        PlaceButtons();
    }

    public Color GetColor(PokeType p)
    {
        if (dataDict.TryGetValue(p, out Color c))
        {
            return c;
        }
        // A type with no inspector entry falls back to white.
        return Color.white;
    }

    void GenerateButtons()
    {
        // Goes through data supplied thru inspector and creates a button for each
        foreach (var data in Buttons)
        {
            GameObject button = Instantiate(ButtonPrefab);
            // The button's type index is the enum's integer value. A 1.0 multiplier is passed so
            // no damage text shows at first.
            button.GetComponent<ButtonData>().SetData(System.Enum.GetName(typeof(PokeType), data.pokeType), data.color, (int)data.pokeType, 1.0f);
            ButtonList.Add(button);
            button.transform.SetParent(this.transform);
        }


    }

    // Recieves a list of selected buttons (types selected) and colors
    // the list index accordingly
    public void UpdateColors(List<int> SelectedButtons)
    {
        int selectedIndex = 0;
        for (int i = 0; i < ButtonList.Count; i++)
        {
            // SelectedButtons is walked with a single cursor, so it must be sorted ascending. For
            // example, [1,4] colors buttons 1 and 4, but with [4,1] only button 4 is colored,
            // because index 1 is passed before the cursor reaches it.
            if (selectedIndex < SelectedButtons.Count && i == SelectedButtons[selectedIndex])
            {
                ButtonList[i].GetComponent<ButtonData>().SetColor(Buttons[i].color, Color.white, true);
                selectedIndex++;
            }
            else
            {
                ButtonList[i].GetComponent<ButtonData>().SetColor(UnselectedColor, Color.black, false);
            }
        }
    }

    // Given an array of damage values (to handle dual type damage) we update each button associated to
    // be the correct value
    public void UpdateDamage(float[] damageChart)
    {
        int index = 0;
        foreach(GameObject button in ButtonList)
        {
            // damageChart needs at least as many entries as there are buttons, or this indexes
            // past its end.
            button.GetComponent<ButtonData>().SetDamage(damageChart[index]);
            index++;
        }
    }

    // reset damage multiplier to 1 (x1)
    public void ResetDamage()
    {
        foreach (GameObject button in ButtonList)
        {
            button.GetComponent<ButtonData>().SetDamage(1f);
        }
    }

    // Reset colors back to the type colors
    public void ResetColors()
    {
        for (int i = 0; i < ButtonList.Count; i++)
        {
            ButtonList[i].GetComponent<ButtonData>().SetColor(Buttons[i].color, Color.black, false);
        }
    }

    // Simple layout for type buttons
    void PlaceButtons()
    {
        Vector3 start = Vector3.zero;
        Vector3 current = new Vector3();

        float buttonOffset = 1.5f;
        float lineOffset = 1.2f;
        // Each pass places up to three buttons in a row 1.5 apart, then moves start down by 1.2
        // for the next row. The two i++ inside plus the loop's own step advance i by three per
        // row. With 5 buttons, row 0 sits at x 0, 1.5 and 3, and row 1 at y -1.2 uses x 0 and 1.5;
        // the bounds check skips the empty third slot.
        for (int i = 0; i < ButtonList.Count; i++)
        {
            current = start;
            if (i < ButtonList.Count)
            {
                ButtonList[i].transform.localPosition = current;
            }
            current += Vector3.right * buttonOffset;

            i++;
            if (i < ButtonList.Count)
            {
                ButtonList[i].transform.localPosition = current;
            }
            current += Vector3.right * buttonOffset;

            i++;
            if (i < ButtonList.Count)
            {
                ButtonList[i].transform.localPosition = current;
            }
            current = start + (Vector3.down * lineOffset);
            start = current;
        }
    }
}

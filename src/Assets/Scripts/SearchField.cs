using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SearchField : MonoBehaviour
{
    public InputField InputField;
    public GameObject ButtonParent;
    public GameObject ButtonPrefab;

    public GameObject ScrollObject;

    public Pokedex Dex;
    // Start is called before the first frame update
    void Start()
    {
        InputField.onValueChanged.AddListener((string text) =>
        {
            UpdateFilter();
        });
    }

    bool wasSelected = false;
    string selectedName;

    public void UpdateFilter()
    {
        // Update writes the chosen name into the field, which fires onValueChanged. This guard
        // stops that write from rebuilding the list.
        if (wasSelected)
            return;


        string val = InputField.text;

        // Destory all children buttons
        while (ButtonParent.transform.childCount > 0)
        {
            // Destroy only takes effect at the end of the frame, so the child is also detached at
            // once. Without that, childCount never drops and the loop never ends.
            Destroy(ButtonParent.transform.GetChild(0).gameObject);
            ButtonParent.transform.GetChild(0).SetParent(null);
        }

        if (val != null && val != "")
        {
            List<PokeData> list = Dex.FilterPokemon(val);
            List<string> names = new List<string>();

            string log = "Looking for all pokemon with '" + val + "' in the name:";
            foreach (var pd in list)
            {
                log += " " + pd.name.english;
                names.Add(pd.name.english);
                GameObject obj = Instantiate(ButtonPrefab);
                obj.GetComponentInChildren<Text>().text = pd.name.english;

                obj.transform.SetParent(ButtonParent.transform, false);
                obj.SetActive(true);
                // pd is a foreach variable, so each listener captures its own entry.
                obj.GetComponent<Button>().onClick.AddListener(() => SelectPokemon(pd.name.english));
                
            }
            log += ".";

            // I know magic numbers, but ugh
            // Handles the scroll thing, based on how many pokemon are in the list + what not
            if (list.Count > 0)
            {
                Vector2 size = ButtonParent.GetComponent<RectTransform>().sizeDelta;
                // Each result row is 90 units tall. For example, 4 results give a content height
                // of 360.
                size.y = 90 * list.Count;
                ButtonParent.GetComponent<RectTransform>().sizeDelta = size;

                ScrollObject.SetActive(true);

                Scrollbar bar = ScrollObject.GetComponentInChildren<Scrollbar>();
                if (bar)
                    bar.value = 1.0f;

            }
            else
            {
                ScrollObject.SetActive(false);

            }
        }
        else
        {
            if(ScrollObject.activeInHierarchy)
                ScrollObject.SetActive(false);
        }
    }

    private void Update()
    {
        // Code called when selecting a pokemon and updates the serchbar
        if(wasSelected)
        {
            InputField.text = selectedName;
            ScrollObject.SetActive(false);
            // The selected name is lower-cased before the lookup.
            Dex.WhatIsGoodAgainstThis(selectedName.ToLower());
            wasSelected = false;
        }
        // Handles the scroll object and eases its height toward the height of the
        // searched names, clamped between a minimum and a maximum.
        if (ScrollObject.activeInHierarchy)
        {
            Vector2 endSize = ButtonParent.GetComponent<RectTransform>().sizeDelta;
            Vector2 startSize = ScrollObject.GetComponent<RectTransform>().sizeDelta;
            Vector2 change = startSize;

            // Visible height is clamped to between 90 and 510 units. It moves 20% of the remaining
            // gap each frame, so the speed of the ease depends on the frame rate.
            change.y = Mathf.Clamp(endSize.y, 90, 510);
            ScrollObject.GetComponent<RectTransform>().sizeDelta = Vector2.Lerp(startSize, change, 0.2f);
        }
    }


    // Set the ability to search for pokemon, and only on the next frame, once the user selects the pokemon to search for
    private void SelectPokemon(string name)
    {
        wasSelected = true;
        selectedName = name;
    }
}

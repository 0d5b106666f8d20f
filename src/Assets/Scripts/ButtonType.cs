/*
 * Fills a dropdown with every type name in enum order below Count, and prints to the console the
 * types the chart reports as strong against the chosen one whenever the choice changes. The
 * dropdown index is cast straight back to PokeType, so the option order must match the enum.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ButtonType : MonoBehaviour
{
    Dropdown dropdown;
    public TypeChart Chart;
    
    void Awake()
    {
        dropdown = GetComponent<Dropdown>();
        List<string> options = new List<string>();
        for (int i = 0; i < (int)PokeType.Count; i++)
        {
            options.Add(TypeChart.ConvertToString((PokeType)i));
        }
        dropdown.AddOptions(options);
        dropdown.onValueChanged.AddListener((int index) =>
        {
            PrintWeakness();
        });
    }

    void PrintWeakness()
    {
        // AddOptions appends, so any options already on the Dropdown before Awake would shift this
        // mapping.
        PokeType type = (PokeType)dropdown.value;

        string res = TypeChart.ConvertToString(type) + " is beat by ";
        List<int> out_list = Chart.WhatIsGoodAgainstThis(type);
        foreach (int p in out_list)
        {
            res += TypeChart.ConvertToString((PokeType)p) + " ";
        }
        print(res);
    }
}

/*
 * Holds up to two selected types and pushes the matching highlights, bar colors and damage
 * multipliers to the button grid and the selection bar. AddType is driven by clicks and by
 * dual-type lookups. selectedCount decides whether the next type starts a new selection or becomes
 * the second type, and PokeType.Count in p0 or p1 marks an empty slot. With CheckAdvantages set,
 * each call restarts as a single type and asks the chart what that type beats rather than what
 * beats it. Each refresh ends by sending the chart's index list to UpdateColors and a damage array
 * to UpdateDamage.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelectedTypes : MonoBehaviour
{
    /// <summary>
    /// Count serves as the empty marker because it is not a real type.
    /// </summary>
    PokeType p0 = PokeType.Count;
    PokeType p1 = PokeType.Count;

    /// <summary>
    /// A value of 0 means the next AddType replaces the first type; 1 means it may add a second
    /// one.
    /// </summary>
    int selectedCount = 0;

    TypeChart Chart;

    public Text Type1;
    public Text Type2;

    public ButtonController BtnController;
    public SelectionBarController SelectionBar;
    public bool CheckAdvantages = false;

    private void Awake()
    {
        Chart = GetComponent<TypeChart>();
    }

    public void AddType(PokeType p)
    {
        // Advantage mode forces every call into the first-type branch, so only one type is ever
        // held.
        if(CheckAdvantages)
        {
            selectedCount = 0;
        }

        if (selectedCount == 0)
        {
            // First pick in weakness mode: clears the second slot, centers the label and fills the
            // bar with this type's color, then moves the count to 1.
            if (CheckAdvantages == false)
            {
                p1 = PokeType.Count;
                p0 = p;
                Type1.text = System.Enum.GetName(typeof(PokeType), p0);
                Type2.text = "None";
                selectedCount++;
                Type1.alignment = TextAnchor.MiddleCenter;
                Vector2 pos = Type1.GetComponent<RectTransform>().anchoredPosition;
                
                // Centering uses minus half the bar width; for example, a 600-wide bar puts the
                // label at -300.
                pos.x = -SelectionBar.GetComponent<RectTransform>().sizeDelta.x / 2;
                Type1.GetComponent<RectTransform>().anchoredPosition = pos;

                SelectionBar.SetLeftFillPercentage(1.0f);
                // Buttons is indexed by the enum value, which assumes the inspector array lists
                // types in enum order.
                SelectionBar.SetLeftColor(BtnController.Buttons[(int)p0].color);
                SelectionBar.SetRightFillPercentage(0.0f);
            }
            // we probably don't need to update this as often
            else if(p0 != p)
            {
                // Reached only in advantage mode with a different type. It uses the same layout as
                // above but leaves selectedCount at 0. Picking the current type again skips this
                // and only recomputes the lists below.
                p1 = PokeType.Count;
                p0 = p;
                Type1.text = System.Enum.GetName(typeof(PokeType), p0);
                Type2.text = "None";
                Type1.alignment = TextAnchor.MiddleCenter;
                Vector2 pos = Type1.GetComponent<RectTransform>().anchoredPosition;

                pos.x = -SelectionBar.GetComponent<RectTransform>().sizeDelta.x / 2;
                Type1.GetComponent<RectTransform>().anchoredPosition = pos;

                SelectionBar.SetLeftFillPercentage(1.0f);
                SelectionBar.SetLeftColor(BtnController.Buttons[(int)p0].color);
                SelectionBar.SetRightFillPercentage(0.0f);
            }
        }

        else if(selectedCount == 1 && p != p0)
        {
            // A type equal to the first is ignored here, which keeps a single-type selection.
            // Otherwise the pair is completed and selectedCount drops to 0, so the third pick
            // starts a new selection.
            p1 = p;
            Type2.text = System.Enum.GetName(typeof(PokeType), p1);
            selectedCount = 0;

            Type1.alignment = TextAnchor.MiddleRight;
            Vector2 pos = Type1.GetComponent<RectTransform>().anchoredPosition;
            // The first label moves to a fixed offset left of center and is right aligned, leaving
            // room for the second label.
            pos.x = -40.0f;
            Type1.GetComponent<RectTransform>().anchoredPosition = pos;

            SelectionBar.SetLeftFillPercentage(0.5f);
            SelectionBar.SetLeftColor(BtnController.Buttons[(int)p0].color);
            SelectionBar.SetRightFillPercentage(0.5f);
            SelectionBar.SetRightColor(BtnController.Buttons[(int)p1].color);

        }

        // Runs on every call, including ignored duplicates, so the grid always reflects the
        // current p0 and p1.
        List<int> list;
        if (CheckAdvantages)
        {
            list = WhatsThisGoodAgainst();
        }
        else
        {
            list = WhatsGoodAgainst();
        }
        
        BtnController.UpdateColors(list);

        if (CheckAdvantages)
            BtnController.UpdateDamage(GetAdvantageChart());
        else
            BtnController.UpdateDamage(GetDamageChart());
    }

    // convenience function to set a dual type to show weaknesses for
    public void AddType(PokeType p0, PokeType p1)
    {
        // Forcing a fresh selection makes p0 the first type. The second call is skipped when both
        // arguments are equal, which is how single-type entries arrive from the Pokedex lookup.
        selectedCount = 0;
        AddType(p0);
        if (p0 != p1)
        {
            AddType(p1);
        }
    }



    List<int> WhatsGoodAgainst()
    {
        // A filled second slot selects the dual-type overload; the three helpers below use the
        // same test.
        if (p1 != PokeType.Count)
        {
            return Chart.WhatIsGoodAgainstThis(p0, p1);
        }
        return Chart.WhatIsGoodAgainstThis(p0);
    }

    float[] GetDamageChart()
    {
        if (p1 != PokeType.Count)
        {
            return Chart.GetGoodAgainstThisDamage(p0, p1);
        }
        return Chart.GetGoodAgainstThisDamage(p0);
    }

    List<int> WhatsThisGoodAgainst()
    {
        if (p1 != PokeType.Count)
        {
            return Chart.WhatIsThisGoodAgainst(p0, p1);
        }
        return Chart.WhatIsThisGoodAgainst(p0);
    }

    float[] GetAdvantageChart()
    {
        if (p1 != PokeType.Count)
        {
            return Chart.GetThisGoodAgainstDamage(p0, p1);
        }
        return Chart.GetThisGoodAgainstDamage(p0);
    }
    // updates the view for the currently selected types
    public void RefreshView()
    {
        // Unlike AddType, centering here uses half the canvas reference width rather than the bar
        // width.
        CanvasScaler scaler = SelectionBar.GetComponentInParent<CanvasScaler>();

        // Nothing is shown when no type is held, for example right after ResetAll.
        if (p0 >= PokeType.Count)
        {
            return;
        }

        if (CheckAdvantages)
        {
            // Keeps the next call in advantage mode on the replace-first path.
            selectedCount = 0;
        }
        // this is when there is a single type
        if (p1 == PokeType.Count)
        {
            

            Type1.alignment = TextAnchor.MiddleCenter;
            Vector2 pos = Type1.GetComponent<RectTransform>().anchoredPosition;

            pos.x = -scaler.referenceResolution.x / 2;
            Type1.GetComponent<RectTransform>().anchoredPosition = pos;

            SelectionBar.SetLeftFillPercentage(1.0f);
            SelectionBar.SetLeftColor(BtnController.Buttons[(int)p0].color);
            SelectionBar.SetRightFillPercentage(0.0f);
        }
        // this is when there are dual types
        else
        {
            // Only the second label's text is rewritten; Type1 keeps the text AddType gave it.
            Type2.text = System.Enum.GetName(typeof(PokeType), p1);
            Type1.alignment = TextAnchor.MiddleCenter;
            Vector2 pos = Type1.GetComponent<RectTransform>().anchoredPosition;
            pos.x = -scaler.referenceResolution.x / 2;
            Type1.GetComponent<RectTransform>().anchoredPosition = pos;

            SelectionBar.SetLeftFillPercentage(0.5f);
            SelectionBar.SetLeftColor(BtnController.Buttons[(int)p0].color);
            SelectionBar.SetRightFillPercentage(0.5f);
            SelectionBar.SetRightColor(BtnController.Buttons[(int)p1].color);

        }

        List<int> list;

        if (CheckAdvantages)
        {
            list = WhatsThisGoodAgainst();
        }
        else
        {
            list = WhatsGoodAgainst();
        }

        BtnController.UpdateColors(list);

        if (CheckAdvantages)
            BtnController.UpdateDamage(GetAdvantageChart());
        else
            BtnController.UpdateDamage(GetDamageChart());
    }


    // wipes og the types, and resets everything
    public void ResetAll()
    {
        // Clearing both slots makes RefreshView return early until a new type is added.
        p0 = PokeType.Count;
        p1 = PokeType.Count;

        SelectionBar.SetLeftFillPercentage(0);
        SelectionBar.SetRightFillPercentage(0);

        // Multipliers return to 1, and buttons return to their own type colors with black text.
        BtnController.ResetDamage();
        BtnController.ResetColors();

        selectedCount = 0;
    }
}

// A test for each thing a user does, each on the example's own scene, acting as the user does; then the chart's rules.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test builds a fresh App, drives it only through Command strings as a user would, and
/// checks the text that Screen returns or the App's exposed objects, so no test depends on
/// another's state.
/// </summary>
public class AppTests
{
    // the type button's line on the screen
    static string Button(App app, string type) => app.Screen().Split('\n').First(l => l.TrimStart().StartsWith(type + " "));

    /// <summary>
    /// Takes the first word of every screen line marked " lit", in screen order, so the arrays
    /// compared against it must list types in PokeType order.
    /// </summary>
    static string[] Lit(App app) => app.Screen().Split('\n').Where(l => l.Contains(" lit")).Select(l => l.Trim().Split(' ')[0]).ToArray();

    [Fact]
    public void StartMakesTheButtonsAndLoadsThePokedex()
    {
        App app = new App();
        // Eighteen buttons, one per PokeType value before Count.
        Assert.Equal(18, app.Grid.transform.childCount);
        Assert.Equal(30, app.Dex.Data.Entries.Length);
        Assert.Contains("#EE8130", Button(app, "Fire"));
    }

    [Fact]
    public void TapShowsTheWeaknessesAndClearsTheSearch()
    {
        App app = new App();
        app.Command("search char");
        app.Command("click Fire");
        Assert.StartsWith("bar: Fire | None   left 1.0 #EE8130   right 0.0", app.Screen());
        // Fire's defender column holds '2' in the Water, Ground and Rock rows, so exactly those
        // three light up.
        Assert.Equal(new[] { "Water", "Ground", "Rock" }, Lit(app));
        Assert.Equal("", app.Search.text);
        Assert.False(app.ScrollView.activeSelf);
    }

    [Fact]
    public void SecondTapMakesADualType()
    {
        App app = new App();
        app.Command("click Fire");
        app.Command("click Flying");
        // Two picked types split the bar into two half fills, each in its own type's colour.
        Assert.StartsWith("bar: Fire | Flying   left 0.5 #EE8130   right 0.5 #A98FF3", app.Screen());
        // Rock hits both Fire and Flying for 2, so 2 × 2 gives 4x; Ground's 2 against Fire times 0
        // against Flying gives 0x.
        Assert.EndsWith("lit 4x crit", Button(app, "Rock").TrimEnd());
        Assert.EndsWith("0x", Button(app, "Ground").TrimEnd());
        Assert.Equal(new[] { "Water", "Electric", "Rock" }, Lit(app));
    }

    [Fact]
    public void SearchListsNamesAndPickSelectsTheTypes()
    {
        App app = new App();
        app.Command("search char");
        Assert.Contains("list: Charmander, Charmeleon, Charizard\n", app.Screen());
        app.Command("search xyz");
        Assert.DoesNotContain("list:", app.Screen());
        app.Command("search pid");
        // A bare search with no text must clear the list as well.
        app.Command("search");
        Assert.DoesNotContain("list:", app.Screen());
        app.Command("search char");
        Assert.True(app.Command("pick Charizard"));
        Assert.StartsWith("bar: Fire | Flying", app.Screen());
        Assert.Contains("4x crit", Button(app, "Rock"));
        Assert.Equal("Charizard", app.Search.text);
        Assert.DoesNotContain("list:", app.Screen());
    }

    [Fact]
    public void AdvantagesShowWhatTheTypeBeats()
    {
        App app = new App();
        app.Command("click Fire");
        app.Command("advantages off");
        // With advantages off the lit buttons are the weaknesses; turning it on switches to Fire's
        // attacker row: Grass, Ice, Bug and Steel.
        Assert.Equal(new[] { "Water", "Ground", "Rock" }, Lit(app));
        app.Command("advantages on");
        Assert.Equal(new[] { "Grass", "Ice", "Bug", "Steel" }, Lit(app));
    }

    [Fact]
    public void AdvantagesTapDropsTheOldSecondType()
    {
        App app = new App();
        app.Command("click Water");
        app.Command("click Grass");
        app.Command("advantages on");
        app.Command("click Fire");
        // In advantages mode a tap replaces the whole selection, so the earlier Water and Grass
        // pair is gone.
        Assert.StartsWith("bar: Fire | None", app.Screen());
        Assert.Equal(new[] { "Grass", "Ice", "Bug", "Steel" }, Lit(app));
    }

    [Fact]
    public void ResetRestoresEveryButton()
    {
        App app = new App();
        app.Command("click Fire");
        app.Command("click Flying");
        app.Command("reset");
        Assert.Empty(Lit(app));
        // After reset a button line holds only its name and base colour, with no lit or multiplier
        // text left over.
        Assert.Equal("  Rock      #B6A136", Button(app, "Rock").TrimEnd());
        Assert.Equal("  Ground    #E2BF65", Button(app, "Ground").TrimEnd());
        Assert.Equal(0, app.Bar.LeftFill.fillAmount);
    }

    [Fact]
    public void DropdownPrintsWhatBeatsTheType()
    {
        App app = new App();
        StringWriter log = new StringWriter();
        TextWriter stdout = Console.Out;
        // Standard output is swapped for a buffer because the stub's print writes to Console; the
        // finally restores it even if the command throws.
        Console.SetOut(log);
        try
        {
            app.Command("weakness Fire");
        }
        finally
        {
            Console.SetOut(stdout);
        }
        Assert.Equal("Fire is beat by Water Ground Rock", log.ToString().Trim());
    }

    [Fact]
    public void DarkModeFollowsThePhone()
    {
        App app = new App();
        string light = "theme: title #000000, background #FFFFFF, search #FFFFFF, reset #FFFFFF, sky Day";
        Assert.Contains(light, app.Screen());
        app.Command("dark on");
        Assert.Contains("theme: title #FFFFFF, background #1A1A1A, search #808080, reset #808080, sky Night", app.Screen());
        app.Command("dark off");
        Assert.Contains(light, app.Screen());
    }

    [Fact]
    public void ReadDataReadsTheSameFile()
    {
        App app = new App();
        // Emptying the entries first means thirty entries afterwards can only come from ReadData
        // reading the file again.
        app.Dex.Data.Entries = new PokeData[0];
        app.Reader.ReadData();
        Assert.Equal(30, app.Dex.Data.Entries.Length);
        Assert.Equal("Charizard", app.Dex.Data.Entries[5].name.english);
        Assert.Equal(new[] { "Fire", "Flying" }, app.Dex.Data.Entries[5].type);
    }

    [Fact]
    public void ChartDefenderSideMultipliesDualTypes()
    {
        TypeChart chart = new App().Selected.GetComponent<TypeChart>();
        // 2, 8 and 12 are Water, Ground and Rock.
        Assert.Equal(new List<int> { 2, 8, 12 }, chart.WhatIsGoodAgainstThis(PokeType.Fire));
        float[] damage = chart.GetGoodAgainstThisDamage(PokeType.Fire, PokeType.Flying);
        Assert.Equal(4f, damage[(int)PokeType.Rock]);
        Assert.Equal(0f, damage[(int)PokeType.Ground]);
        // Bug is half against Fire and half against Flying, so 0.5 × 0.5 gives 0.25.
        Assert.Equal(0.25f, damage[(int)PokeType.Bug]);
        Assert.Equal(new List<int> { 2, 3, 12 }, chart.WhatIsGoodAgainstThis(PokeType.Fire, PokeType.Flying));
    }

    [Fact]
    public void ChartAttackerSideTakesTheBetterType()
    {
        TypeChart chart = new App().Selected.GetComponent<TypeChart>();
        Assert.Equal(new List<int> { 4, 5, 11, 16 }, chart.WhatIsThisGoodAgainst(PokeType.Fire));
        // Normal's row holds '0' in the Ghost column.
        Assert.Equal(0f, chart.GetThisGoodAgainstDamage(PokeType.Normal)[(int)PokeType.Ghost]);
        float[] damage = chart.GetThisGoodAgainstDamage(PokeType.Normal, PokeType.Fighting);
        // The attacker side takes the larger value: Fighting is also 0 against Ghost, so the pair
        // stays 0, while against Steel Fighting's 2 beats Normal's half.
        Assert.Equal(0f, damage[(int)PokeType.Ghost]);
        Assert.Equal(2f, damage[(int)PokeType.Steel]);
        // Water's row has '2' at 1, 8 and 12 and Grass's at 2, 8 and 12, so the better of the two
        // gives their union.
        Assert.Equal(new List<int> { 1, 2, 8, 12 }, chart.WhatIsThisGoodAgainst(PokeType.Water, PokeType.Grass));
    }
}

/*
 * Takes the dressing shop through a visit: the player enters the dressershop, browses beard, hats
 * and hair with DresserNext and DresserPrevious, and buys what the coins allow, while the test
 * reads prices, buttons, worn items and saved purchases after each step.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DresserTests : Play
{
    /// <summary>
    /// Checks indices 0 to 8, enough for the nine hair objects; e.g. {1} when only hair[1] is
    /// active.
    /// </summary>
    static int[] Worn(string category) { return Enumerable.Range(0, 9).Where(i => Engine.objects.Any(o => o.name == category + "[" + i + "]" && o.activeSelf)).ToArray(); }

    [Fact]
    public void The_dresser_browses_sells_and_dresses_the_player()
    {
        PlayerPrefs.SetInt("coins", 100);
        Load("GamePlay");
        Scenes.Enter("dressershop");
        Step(0.7f);
        Click("Dressing", "Beard");
        Click("Dressing", "DresserNext");
        Step(0.1f);
        Assert.Equal("50", Text("Dressing.prize_text"));
        Click("Dressing", "Hats");
        Click("Dressing", "DresserNext");
        Step(0.1f);
        Assert.Equal("60", Text("Dressing.prize_text"));
        Click("Dressing", "Hair");
        Step(0.1f);
        Assert.Equal(new[] { 0 }, Worn("hair"));
        Assert.False(Shown("previousbtn"));
        for (int i = 0; i < 8; i++) Click("Dressing", "DresserNext");
        Step(0.1f);
        Assert.Equal(new[] { 8 }, Worn("hair"));
        Assert.Equal("320", Text("Dressing.prize_text"));
        Assert.False(Shown("nextbtn"));
        Assert.True(Shown("previousbtn"));
        Assert.True(Shown("unlockedbtn"));
        // 100 coins do not cover 320, so coins, the unlock button and purchasedhair8 all stay as
        // they were.
        Click("Dressing", "Buy");
        Assert.Equal("100", Text("Dressing.coins_txt"));
        Assert.True(Shown("unlockedbtn"));
        Assert.Equal(0, PlayerPrefs.GetInt("purchasedhair8"));
        for (int i = 0; i < 7; i++) Click("Dressing", "DresserPrevious");
        Step(0.1f);
        Assert.Equal("40", Text("Dressing.prize_text"));
        Assert.True(Shown("nextbtn"));
        // Hair 1 costs 40, so 100 leaves 60 and the lock button hides.
        Click("Dressing", "Buy");
        Assert.Equal("60", Text("Dressing.coins_txt"));
        Assert.False(Shown("unlockedbtn"));
        Click("Dressing", "keep");
        Click("SwitchPanels", "CloseDresser");
        Assert.True(Shown("maincamera"));
        Assert.False(Shown("dressercamera"));
        Assert.Equal(new[] { 1 }, Worn("hair"));
        Assert.Equal(new[] { 0 }, Worn("beard"));
    }
}

/*
 * Exercises the menu scenes through the shared Play base. Each test loads a scene, calls script
 * methods by name with Click, steps the engine and then checks objects, text, captured console
 * output or the quit event. The base constructor clears PlayerPrefs before each test, so the first
 * load of MainMenu counts as a first launch.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void Splash_loads_the_menu_and_the_music_lives_on()
    {
        Load("Splash");
        // The music object is looked up before the scene changes, so the later assertions test
        // that same instance.
        var music = Find("music");
        Engine.Step(0.1f);
        Assert.Equal("MainMenu", Engine.scene);
        Load("GamePlay");
        // Unity's overloaded equality makes a destroyed object compare equal to null, so this
        // checks that the music survived the load of GamePlay.
        Assert.True(music != null);
        Assert.Contains(music, Engine.objects);
    }

    [Fact]
    public void First_launch_grants_coins_and_opens_the_tutorial_once()
    {
        Load("MainMenu");
        Assert.Equal("500", Text("MainMenu.coins_txt"));
        Assert.True(Shown("tutorial[0]"));
        // With 120 coins stored, the second load must show 120 instead of granting 500 again, and
        // it must keep the tutorial hidden.
        PlayerPrefs.SetInt("coins", 120);
        Load("MainMenu");
        Assert.Equal("120", Text("MainMenu.coins_txt"));
        Assert.False(Shown("tutorial[0]"));
    }

    /// <summary>
    /// Returns the indices of the active tutorial pages 0 to 6. One entry means the tutorial is
    /// open at that page, and an empty array means it is closed.
    /// </summary>
    static int[] Pages() { return Enumerable.Range(0, 7).Where(i => Shown("tutorial[" + i + "]")).ToArray(); }

    [Fact]
    public void Tutorial_steps_through_seven_pages_and_starts_again()
    {
        Load("MainMenu");
        // Six Next clicks from page 0 reach page 6, and Previous goes back to page 5. Two more
        // Next clicks pass the last page and close the tutorial.
        for (int i = 0; i < 6; i++) Click("MainMenu", "TutorialNext");
        Assert.Equal(new[] { 6 }, Pages());
        Click("MainMenu", "TutorialPrevious");
        Assert.Equal(new[] { 5 }, Pages());
        Click("MainMenu", "TutorialNext");
        Click("MainMenu", "TutorialNext");
        Assert.Empty(Pages());
        Click("MainMenu", "WatchTutorial");
        Assert.Equal(new[] { 0 }, Pages());
    }

    [Fact]
    public void Play_Home_and_Restart_load_their_scenes()
    {
        Load("MainMenu");
        Click("MainMenu", "Play");
        Engine.Step(0.1f);
        Assert.Equal("GamePlay", Engine.scene);
        var game = Find("GamePlay");
        // After Restart, the old GamePlay object must compare equal to null because it was
        // destroyed, while a freshly found GamePlay must be active.
        Click("SwitchPanels", "Restart");
        Engine.Step(0.1f);
        Assert.True(game == null);
        Assert.True(Shown("GamePlay"));
        Click("SwitchPanels", "Home");
        Engine.Step(0.1f);
        Assert.Equal("MainMenu", Engine.scene);
    }

    [Fact]
    public void Share_MoreGames_and_RateUs_hand_on_their_links()
    {
        Load("MainMenu");
        Click("MainMenu", "Share");
        Click("MainMenu", "MoreGames");
        Click("MainMenu", "RateUs");
        // The lines come from console output captured by the base class, in click order. Trim
        // drops the final newline so that Split yields no empty last entry.
        Assert.Equal(new[]
        {
            "share: hey! lets play this game https://play.google.com/store/apps/details?id=com.example.harvestapp",
            "open link: https://play.google.com/store/apps/developer?id=Example+Studio",
            "open link: https://play.google.com/store/apps/details?id=com.example.harvestapp",
        }, log.ToString().Trim().Split('\n'));
    }

    [Fact]
    public void Quit_asks_for_an_ad_and_opens_the_panel_that_ends_the_game()
    {
        Load("MainMenu");
        Click("MainMenu", "Quit");
        Assert.Contains("ad asked for", log.ToString());
        Assert.True(Shown("quit_panel"));
        Click("MainMenu", "QuitNo");
        Assert.False(Shown("quit_panel"));
        bool ended = false;
        System.Action end = () => ended = true;
        // The handler is removed straight after the click so that it cannot fire during later
        // tests.
        Application.quitting += end;
        Click("MainMenu", "QuitYes");
        Application.quitting -= end;
        Assert.True(ended);
    }
}

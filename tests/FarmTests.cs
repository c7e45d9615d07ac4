/*
 * Plays the GamePlay scene through the Play helpers and checks the farm's rules against widget
 * texts, slider values, shown flags and saved prefs: the opening message and light, health and
 * thirst draining while the joystick is dragged, the fail that follows, the locations' triggers,
 * the panels and their ad requests, and buying, growing, selling and eating crops. Stats and stock
 * live in PlayerPrefs, so a test can set one mid-play and see the next frame or click act on it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class FarmTests : Play
{
    static float Value(string slider) { return Find(slider).GetComponent<Slider>().value; }

    [Fact]
    public void GamePlay_starts_with_its_message_light_stats_and_counts()
    {
        PlayerPrefs.SetInt("pumpkin", 3);
        PlayerPrefs.SetInt("coins", 70);
        Load("GamePlay");
        Assert.Equal("FIRST GO TO THE DRESSING SHOP AND HAVE SOME GREAT STYLE!", Text("GamePlay.game_start_txt"));
        Assert.Equal(100, Value("GamePlay.hunger_slider"));
        Assert.Equal(50, Value("GamePlay.thurst_slider"));
        // A stock of 3 saved before Load appears in all three pumpkin texts.
        Assert.All(new[] { "pumpkin_txt", "farmin_pumpkin_txt", "sell_pumpkin_txt" }, t => Assert.Equal("3", Text("GamePlay." + t)));
        Assert.Equal("70", Text("GamePlay.sell_coins_txt"));
        // The light starts at 0, as Scenes builds it, reads 0.3 to 0.5 after 5 seconds and 1 to
        // 1.05 after 12.1, and then holds.
        var light = Find("Light").GetComponent<Light>();
        Step(5);
        Assert.InRange(light.intensity, 0.3f, 0.5f);
        Step(3.1f);
        Assert.False(Shown("GamePlay.game_start_txt"));
        Step(4);
        Assert.InRange(light.intensity, 1f, 1.05f);
        var full = light.intensity;
        Step(2);
        Assert.Equal(full, light.intensity);
        PlayerPrefs.SetFloat("health", 30);
        // The hunger slider shows the saved health, so 30 comes back on the next load.
        Load("GamePlay");
        Assert.Equal(30, Value("GamePlay.hunger_slider"));
    }

    [Fact]
    public void Walking_drains_health_and_thirst()
    {
        Load("GamePlay");
        Joystick.instance.drag = true;
        Step(10);
        // Ten dragged seconds cost 1 health and 3 thirst, that is 0.1 and 0.3 a second; the 2 is
        // the number of decimal places compared.
        Assert.Equal(99, Value("GamePlay.hunger_slider"), 2);
        Assert.Equal(47, Value("GamePlay.thurst_slider"), 2);
        Joystick.instance.drag = false;
        // Standing still stops the thirst drain, and no fail follows.
        Step(5);
        Assert.Equal(47, Value("GamePlay.thurst_slider"), 2);
        Assert.False(Shown("fail_panel"));
    }

    [Fact]
    public void Fail_resets_only_the_low_stats_and_takes_only_crops_in_stock()
    {
        PlayerPrefs.SetInt("pumpkin", 2);
        Load("GamePlay");
        // Set after Load, so thirst reaches 0 within the next second of walking and the fail panel
        // shows.
        PlayerPrefs.SetFloat("thurst", 0.2f);
        Joystick.instance.drag = true;
        Step(1);
        Assert.True(Shown("fail_panel"));
        Assert.Contains("ad asked for", log.ToString());
        // The fail refills only the stat that ran out, to about 50, leaving health near 100, and
        // each crop in stock loses one: pumpkin goes from 2 to 1, while carrot stays 0.
        Assert.InRange(PlayerPrefs.GetFloat("thurst"), 49.5f, 50);
        Assert.InRange(PlayerPrefs.GetFloat("health"), 99.5f, 100);
        Assert.Equal(1, PlayerPrefs.GetInt("pumpkin"));
        Assert.Equal(0, PlayerPrefs.GetInt("carrot"));
        // Now health runs out instead: it is refilled to about 50 and the last pumpkin goes.
        PlayerPrefs.SetFloat("health", 0.005f);
        Step(0.1f);
        Assert.InRange(PlayerPrefs.GetFloat("health"), 49.5f, 50);
        Assert.Equal(0, PlayerPrefs.GetInt("pumpkin"));
    }

    [Fact]
    public void Locations_open_their_panels_refill_thirst_and_lead_to_the_dresser()
    {
        Load("GamePlay");
        Scenes.Enter("farm");
        // Entering the farm shows the inventory button; ShowPanel opens the buy panel there and
        // the sell panel at the shop.
        Assert.True(Shown("inventory_btn"));
        Click("SwitchPanels", "ShowPanel");
        Assert.True(Shown("buy_panel"));
        Scenes.Leave("farm");
        Assert.False(Shown("inventory_btn"));
        Scenes.Enter("shop");
        Click("SwitchPanels", "ShowPanel");
        Assert.True(Shown("sell_panel"));
        PlayerPrefs.SetFloat("thurst", 10);
        Scenes.Enter("well");
        Assert.Equal(100, PlayerPrefs.GetFloat("thurst"));
        Assert.Equal("Ahhhhh! fresh", Text("GamePlay.not_enough_stock"));
        Scenes.Enter("dressershop");
        Assert.True(Shown("dresser_panel"));
        Assert.True(Shown("dressercamera"));
        Assert.False(Shown("maincamera"));
        // The player is carried to playerposition over time: not there at 0.5 seconds, there by
        // 0.7, and turned to the spot's 180 degrees.
        Step(0.5f);
        Assert.NotEqual(Find("playerposition").transform.position, Find("player").transform.position);
        Step(0.2f);
        Assert.Equal(Find("playerposition").transform.position, Find("player").transform.position);
        Assert.Equal(180, Find("player").transform.rotation.eulerAngles.y);
    }

    [Fact]
    public void Only_the_player_opens_a_location()
    {
        Load("GamePlay");
        // An untagged collider opens nothing, and thirst stays 50.
        var cow = new GameObject("cow").AddComponent<Collider>();
        Find("farm").SendMessage("OnTriggerEnter", cow);
        Find("well").SendMessage("OnTriggerEnter", cow);
        Assert.False(Shown("inventory_btn"));
        Assert.Equal(50, PlayerPrefs.GetFloat("thurst"));
    }

    [Fact]
    public void Panels_open_and_close_and_the_named_closes_ask_for_an_ad()
    {
        Load("GamePlay");
        foreach (var (open, close, panel, ad) in new[] { ("OpenBuy", "CloseBuy", "buy_panel", true), ("OpenSell", "CloseSell", "sell_panel", true),
            ("OpenBagPack", "CloseBagPack", "bag_panel", false), ("InfoOpen", "InfoClose", "info_panel", false) })
        {
            Click("SwitchPanels", open);
            Assert.True(Shown(panel));
            // The log is cleared before each close, so only that close's ad request is checked:
            // buy and sell ask for one, bag and info don't.
            log.GetStringBuilder().Clear();
            Click("SwitchPanels", close);
            Assert.False(Shown(panel));
            Assert.Equal(ad, log.ToString().Contains("ad asked for"));
        }
        Scenes.Enter("dressershop");
        Click("SwitchPanels", "CloseDresser");
        Assert.False(Shown("dresser_panel"));
        Assert.Contains("ad asked for", log.ToString());
    }

    /// <summary>
    /// Crop key as saved and clicked, name of its plant objects, and seed price.
    /// </summary>
    static readonly (string crop, string plant, int price)[] seeds = { ("pumpkin", "Pumpkin", 20), ("watermelon", "Watermelon", 30), ("cabbage", "Cabbage", 40), ("carrot", "Carrot", 50) };

    [Fact]
    public void Buying_seeds_pays_and_shows_the_next_plant()
    {
        Load("GamePlay");
        PlayerPrefs.SetInt("coins", 500);
        int coins = 500;
        foreach (var (crop, plant, price) in seeds)
        {
            Click("GamePlay", "BuyVegetables", crop);
            // 500 less 20, 30, 40 and 50 reads 480, 450, 410 and 360.
            coins -= price;
            Assert.Equal(coins.ToString(), Text("GamePlay.farmin_coins_txt"));
            // The first purchase shows plot 0 only; a second pumpkin below shows plot 1.
            Assert.Equal(new[] { true, false }, All(plant).Take(2).Select(p => p.activeSelf));
            Assert.Equal("1 " + (crop == "pumpkin" ? "pumpkIn" : crop) + " seed added to farm", Text("GamePlay.not_enough_stock"));
        }
        Assert.Equal(new Color32(224, 87, 18, 255), Find("GamePlay.not_enough_stock").GetComponent<Text>().color);
        Click("GamePlay", "BuyVegetables", "pumpkin");
        Assert.True(All("Pumpkin")[1].activeSelf);
    }

    [Fact]
    public void Buying_seeds_is_refused_without_money_or_space()
    {
        Load("GamePlay");
        PlayerPrefs.SetInt("coins", 10);
        // 10 coins fall short of the 20 a pumpkin costs, so nothing is paid or planted.
        Click("GamePlay", "BuyVegetables", "pumpkin");
        Assert.Equal("not enough money", Text("GamePlay.not_enough_stock"));
        Assert.Equal(10, PlayerPrefs.GetInt("coins"));
        Assert.False(All("Pumpkin")[0].activeSelf);
        PlayerPrefs.SetInt("coins", 1000);
        foreach (var (crop, plant, price) in seeds)
        {
            // Fills every plot (10, 9, 15 and 16), then tops coins up so that the refusal for lack
            // of space is seen not to charge.
            var plots = All(plant).Length;
            for (int i = 0; i < plots; i++) Click("GamePlay", "BuyVegetables", crop);
            Assert.All(All(plant), p => Assert.True(p.activeSelf));
            PlayerPrefs.SetInt("coins", 1000);
            Click("GamePlay", "BuyVegetables", crop);
            Assert.Equal("not enough space left", Text("GamePlay.not_enough_stock"));
            Assert.Equal(1000, PlayerPrefs.GetInt("coins"));
        }
    }

    [Fact]
    public void A_bought_plant_counts_down_and_is_harvested_on_the_wall_clock()
    {
        Load("GamePlay");
        PlayerPrefs.SetInt("coins", 500);
        var pumpkin = All("Pumpkin")[0];
        // 600 seconds reads 10:00 in minutes and seconds, or 09:59 once a second has passed;
        // watermelons at 0 are harvested within the next 1.1 seconds.
        pumpkin.GetComponent<energyBarValue>().RegenInterval = 600;
        foreach (var w in All("Watermelon")) w.GetComponent<energyBarValue>().RegenInterval = 0;
        Click("GamePlay", "BuyVegetables", "pumpkin");
        Step(0.1f);
        Assert.Matches("^(10:00|09:59)$", pumpkin.GetComponent<TextMesh>().text);
        Click("GamePlay", "BuyVegetables", "watermelon");
        // A static counter, so it outlives Load; the test zeroes pumpkincounter by hand before the
        // second session.
        Assert.Equal(1, GamePlay.watermeloncounter);
        Step(1.1f);
        // Harvest hides the plot, adds one to the stock and its text, and lowers the counter.
        Assert.False(All("Watermelon")[0].activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("watermelon"));
        Assert.Equal(0, GamePlay.watermeloncounter);
        Assert.Equal("1", Text("GamePlay.watermelon_txt"));
        Assert.True(pumpkin.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("pumpkin"));
        // A new session: that plot's plant, bought again, goes on with its own saved wait.
        GamePlay.pumpkincounter = 0;
        Load("GamePlay");
        pumpkin = All("Pumpkin")[0];
        // 900 seconds would read 15:00, so 10:00 below shows that the wait saved at the first
        // purchase wins over the field.
        pumpkin.GetComponent<energyBarValue>().RegenInterval = 900;
        Click("GamePlay", "BuyVegetables", "pumpkin");
        Step(0.1f);
        Assert.Matches("^(10:00|09:59)$", pumpkin.GetComponent<TextMesh>().text);
    }

    [Fact]
    public void Selling_pays_for_a_crop_in_stock_and_is_refused_without_one()
    {
        Load("GamePlay");
        foreach (var (crop, price, missing) in new[] { ("pumpkin", 25, "pumpkIns"), ("watermelon", 45, "watermelons"), ("cabbage", 50, "cabbages"), ("carrot", 70, "carrots") })
        {
            PlayerPrefs.SetInt(crop, 1);
            PlayerPrefs.SetInt("coins", 0);
            Click("GamePlay", "SellVegetables", crop);
            Assert.Equal(price.ToString(), Text("GamePlay.sell_coins_txt"));
            Assert.Equal("0", Text("GamePlay.sell_" + crop + "_txt"));
            // With the stock now 0, a second sale is refused and coins stay at the price.
            Click("GamePlay", "SellVegetables", crop);
            Assert.Equal("not enough " + missing, Text("GamePlay.not_enough_stock"));
            Assert.Equal(price, PlayerPrefs.GetInt("coins"));
        }
    }

    [Fact]
    public void Eating_restores_health_up_to_100_and_needs_stock()
    {
        Load("GamePlay");
        foreach (var (crop, gain) in new[] { ("pumpkin", 40), ("watermelon", 50), ("cabbage", 60), ("carrot", 70) })
        {
            PlayerPrefs.SetInt(crop, 1);
            PlayerPrefs.SetFloat("health", 20);
            Click("GamePlay", "Eat", crop);
            // From 20, each crop adds 40, 50, 60 or 70 and uses up its one stock.
            Assert.Equal(20 + gain, PlayerPrefs.GetFloat("health"));
            Assert.Equal("0", Text("GamePlay." + crop + "_txt"));
        }
        PlayerPrefs.SetInt("carrot", 1);
        PlayerPrefs.SetFloat("health", 80);
        // 80 + 70 is capped at 100, and the next carrot finds no stock.
        Click("GamePlay", "Eat", "carrot");
        Assert.Equal(100, PlayerPrefs.GetFloat("health"));
        Click("GamePlay", "Eat", "carrot");
        Assert.Equal("not enough stock", Text("GamePlay.not_enough_stock"));
        Assert.Equal(100, PlayerPrefs.GetFloat("health"));
    }
}

// The engine's part that the scene files play in Unity: builds the objects of Splash, MainMenu and
// GamePlay that the scripts' fields and lookups name, sets those fields, and gives the player's
// actions. Objects are named after the fields that hold them; missing art is an empty object or material.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Scenes
{
    // The plants' RegenInterval in seconds, where the start is given one; else the script's own.
    public static int? growSeconds;

    public static void Register()
    {
        SceneManager.scenes["Splash"] = Splash;
        SceneManager.scenes["MainMenu"] = MainMenu;
        SceneManager.scenes["GamePlay"] = GamePlay;
    }

    static GameObject Make(string name, bool active = true, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.SetActive(active);
        return o;
    }

    static T Add<T>(string name, bool active = true) where T : Component
    {
        return Make(name, active).AddComponent<T>();
    }

    static GameObject[] Objects(string name, int count, bool active = false)
    {
        return Enumerable.Range(0, count).Select(i => Make(name + "[" + i + "]", active)).ToArray();
    }

    // Gives each Text and Slider field of a script its own widget, named script.field.
    static void Widgets(Component script)
    {
        foreach (var f in script.GetType().GetFields().Where(f => f.FieldType == typeof(Text) || f.FieldType == typeof(Slider)))
            f.SetValue(script, Make(script.GetType().Name + "." + f.Name).AddComponent(f.FieldType));
    }

    static void Splash()
    {
        Add<Splash>("Splash");
        Add<music>("music");
    }

    static void MainMenu()
    {
        var menu = Add<MainMenu>("MainMenu");
        Widgets(menu);
        menu.quit_panel = Make("quit_panel", false);
        menu.tutorial = Objects("tutorial", 7);
        Add<ads_code>("ads_code");
    }

    static GameObject[] Plants(string name, int count)
    {
        return Enumerable.Range(0, count).Select(i =>
        {
            var plant = Make(name, false);
            plant.transform.position = new Vector3(i, 0, 0);
            var bar = plant.AddComponent<energyBarValue>();
            bar.nextlifetime = plant.AddComponent<TextMesh>();
            bar.RegenInterval = growSeconds ?? bar.RegenInterval;
            return plant;
        }).ToArray();
    }

    static void GamePlay()
    {
        var game = Add<GamePlay>("GamePlay");
        Widgets(game);
        game.fail_panel = Make("fail_panel", false);
        game.lightq = Add<Light>("Light");
        game.lightq.intensity = 0;
        game.pumpkin = Plants("Pumpkin", 10);
        game.watermelon = Plants("Watermelon", 9);
        game.cabbage = Plants("Cabbage", 15);
        game.carrot = Plants("Carrot", 16);

        var panels = Add<SwitchPanels>("SwitchPanels");
        panels.panels = new[] { "buy", "sell", "bag", "info", "unused", "dresser" }.Select(p => Make(p + "_panel", false)).ToArray();
        panels.inventory_btn = Make("inventory_btn", false);

        var dressing = Add<Dressing>("Dressing");
        Widgets(dressing);
        dressing.player = Make("player", true, "Player");
        dressing.player.AddComponent<Collider>();
        dressing.maincamera = Make("maincamera");
        dressing.maincamera.AddComponent<TwirlEffect>();
        dressing.maincamera.AddComponent<VortexEffect>();
        dressing.dressercamera = Make("dressercamera", false);
        dressing.nextbtn = Make("nextbtn");
        dressing.previousbtn = Make("previousbtn", false);
        dressing.unlockedbtn = Make("unlockedbtn", false);
        dressing.beard = Objects("beard", 8);
        dressing.hair = Objects("hair", 9);
        dressing.hats = Objects("hats", 7);
        dressing.beard_prizes = new[] { 0, 50, 100, 150, 200, 250, 300, 350 };
        dressing.hair_prizes = new[] { 0, 40, 80, 120, 160, 200, 240, 280, 320 };
        dressing.hats_prizes = new[] { 0, 60, 120, 180, 240, 300, 360 };
        var spot = Make("playerposition").transform;
        spot.position = new Vector3(12, 0, -4);
        spot.rotation.eulerAngles = new Vector3(0, 180, 0);

        foreach (var tag in new[] { "farm", "shop", "well", "dressershop" })
        {
            var location = Make(tag, true, tag);
            location.AddComponent<Farming>();
            location.AddComponent<Collider>();
        }
        Add<Joystick>("Joystick");
        Add<ads_code>("ads_code");
        Widgets(Add<timer>("timer"));
        var sky = Add<SkyboxChanger>("SkyboxChanger");
        sky.gameObject.AddComponent<Dropdown>();
        sky.Skyboxes = Enumerable.Range(0, 3).Select(i => new Material { name = "skybox[" + i + "]" }).ToArray();
        Add<SwarmCenter>("SwarmCenter").speed = 20;
    }

    // A button press: calls the public method of the scene's script, with the word as its argument.
    public static void Click(string script, string method, string word = null)
    {
        var target = Engine.objects.SelectMany(o => o.components).FirstOrDefault(c => c.GetType().Name == script);
        if (target == null) Debug.Log("no " + script + " in this scene");
        else Engine.Call(target, method, word);
    }

    // The player walks into or out of the trigger of the location with this tag.
    public static void Enter(string tag) { Location(tag).SendMessage("OnTriggerEnter", Player()); }
    public static void Leave(string tag) { Location(tag).SendMessage("OnTriggerExit", Player()); }

    static GameObject Location(string tag) { return Engine.objects.First(o => o.tag == tag); }
    static Collider Player() { return Engine.objects.First(o => o.tag == "Player").GetComponent<Collider>(); }

    // Option n of the skybox dropdown, which the scene wires to ChangeSkybox.
    public static void Pick(int option)
    {
        var dropdown = Engine.objects.Select(o => o.GetComponent<Dropdown>()).First(d => d != null);
        dropdown.value = option;
        dropdown.gameObject.SendMessage("ChangeSkybox");
    }
}

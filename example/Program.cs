// The start: plays the engine's part for the scripts in src/. It starts on Splash, reads typed
// commands from standard input, runs the frames in real time and prints what changed on the screen.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

static class Program
{
    /// <summary>
    /// Real-time clock; last is its reading at the previous Frame.
    /// </summary>
    static readonly Stopwatch clock = Stopwatch.StartNew();
    static double last;
    static bool quit;
    static Dictionary<string, string> screen = new Dictionary<string, string>();

    static void Main(string[] args)
    {
        // An optional whole number overrides the plants' grow seconds.
        if (args.Length > 0) Scenes.growSeconds = int.Parse(args[0]);
        Scenes.Register();
        Application.quitting += () => quit = true;
        // LoadScene only marks Splash pending: the first Frame builds it, and a load that its
        // first frame asks for happens in the second.
        SceneManager.LoadScene("Splash");
        Frame();
        Show();
        Frame();
        Show();
        string line;
        // Ends at end of input or once Application.Quit raises quitting.
        while (!quit && (line = Console.ReadLine()) != null)
        {
            var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Bare words and blank lines are skipped silently.
            if (w.Length < 2) continue;
            var word = w.Length > 2 ? w[2] : null;
            switch (w[0])
            {
                // For example click GamePlay.BuyVegetables pumpkin; the third word becomes the
                // method's argument.
                case "click": var call = w[1].Split('.'); Scenes.Click(call[0], call[1], word); Frame(); break;
                case "enter": Scenes.Enter(w[1]); Frame(); break;
                case "leave": Scenes.Leave(w[1]); Frame(); break;
                case "pick": Scenes.Pick(int.Parse(w[1])); Frame(); break;
                // The joystick stays dragged for every frame of the span.
                case "walk": Joystick.instance.drag = true; Run(w[1]); Joystick.instance.drag = false; break;
                case "wait": Run(w[1]); break;
                default: Console.WriteLine("unknown command: " + line); break;
            }
            Show();
        }
        PlayerPrefs.Save();
    }

    static void Run(string seconds)
    {
        // Invariant culture, so wait 1.5 is 1.5 seconds in any locale.
        var end = clock.Elapsed.TotalSeconds + double.Parse(seconds, CultureInfo.InvariantCulture);
        while (!quit && clock.Elapsed.TotalSeconds < end)
        {
            Thread.Sleep(20);
            Frame();
        }
    }

    static void Frame()
    {
        // The step covers all real time since the previous frame, waiting for input included: a
        // command typed 30 seconds later runs one 30-second frame.
        var now = clock.Elapsed.TotalSeconds;
        Engine.Step((float)(now - last));
        last = now;
    }

    // Prints each thing on the screen that changed since the last command, and each new one that shows.
    static void Show()
    {
        var shown = Screen();
        foreach (var kv in shown)
        {
            // A known key prints only when its value changed, and a new one unless it is hidden or
            // empty. Keys that vanish, as after a scene change, are not reported.
            if (screen.TryGetValue(kv.Key, out var was) ? was == kv.Value : kv.Value == "hidden" || kv.Value == "") continue;
            Console.WriteLine(kv.Key + " " + kv.Value);
        }
        screen = shown;
    }

    // What the player sees: each object shown or hidden, its text, colour, slider value, light,
    // place (while shown) and heading, the image effects' values and the skybox.
    static Dictionary<string, string> Screen()
    {
        var s = new Dictionary<string, string> { ["scene"] = Engine.scene, ["skybox"] = RenderSettings.skybox?.name ?? "" };
        // Repeated names get #0, #1 and so on in list order, e.g. Pumpkin#0 to Pumpkin#9; a name
        // held once stays bare.
        foreach (var same in Engine.objects.GroupBy(o => o.name))
        {
            int n = 0;
            bool many = same.Count() > 1;
            foreach (var o in same)
            {
                var label = many ? o.name + "#" + n++ : o.name;
                s[label] = o.activeSelf ? "shown" : "hidden";
                var text = o.GetComponent<Text>();
                if (text != null) s[label + ":"] = text.text;
                if (text != null && text.color.a > 0) s[label + ".color"] = text.color.ToString();
                var mesh = o.GetComponent<TextMesh>();
                // On an object with both, the TextMesh text overwrites the Text's.
                if (mesh != null) s[label + ":"] = mesh.text;
                var slider = o.GetComponent<Slider>();
                if (slider != null) s[label + ".value"] = slider.value.ToString("0.##", CultureInfo.InvariantCulture);
                var light = o.GetComponent<Light>();
                if (light != null) s[label + ".intensity"] = light.intensity.ToString("0.##", CultureInfo.InvariantCulture);
                // Position is listed only while shown and off the origin, and heading only for a
                // set rotation, as whole degrees of yaw.
                if (o.activeSelf && !o.transform.position.Equals(default(Vector3))) s[label + ".position"] = o.transform.position.ToString();
                if (!o.transform.rotation.Equals(default(Quaternion))) s[label + ".heading"] = o.transform.rotation.eulerAngles.y.ToString("0", CultureInfo.InvariantCulture);
                foreach (var effect in o.components.OfType<ImageEffectBase>())
                {
                    var m = effect.material;
                    // One entry per image effect, keyed by its material's name, with the values
                    // the last RenderDistortion set.
                    s[label + "." + m.name] = $"angle {m.GetFloat("_Angle")} centre {m.GetVector("_Center")} radius {m.GetVector("_Radius")} image {m.mainTexture?.name}";
                }
            }
        }
        return s;
    }
}

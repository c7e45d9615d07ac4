/*
 * Every test class derives from this base. Its constructor resets global state before each test,
 * and its static helpers load scenes, advance Engine and look up objects in Engine.objects by
 * name.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the start's scenes from empty PlayerPrefs and steps frames without sleeping.
public abstract class Play
{
    protected readonly StringWriter log = new StringWriter();

    protected Play()
    {
        // Console output goes to log so tests can assert on it.
        Console.SetOut(log);
        PlayerPrefs.DeleteAll();
        // These static counters outlive a scene load, so they are zeroed by hand.
        GamePlay.pumpkincounter = GamePlay.watermeloncounter = GamePlay.cabbagecounter = GamePlay.carrotcounter = 0;
        Scenes.Register();
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        // A zero-length frame lets the newly loaded scene's objects appear before the test
        // inspects them.
        Engine.Step(0);
    }

    protected static void Step(float seconds, float frame = 0.1f)
    {
        // The half-frame margin stops float drift from adding a step. For example, Step(2, 0.5f)
        // runs exactly four frames.
        for (float t = 0; t < seconds - frame / 2; t += frame) Engine.Step(frame);
    }

    /// <summary>
    /// First throws when no object has the name, and a duplicate name returns the earliest match.
    /// </summary>
    protected static GameObject Find(string name) { return Engine.objects.First(o => o.name == name); }
    protected static GameObject[] All(string name) { return Engine.objects.Where(o => o.name == name).ToArray(); }
    protected static bool Shown(string name) { return Find(name).activeSelf; }
    protected static string Text(string name) { return Find(name).GetComponent<Text>().text; }
    protected static void Click(string script, string method, string word = null) { Scenes.Click(script, method, word); }
}

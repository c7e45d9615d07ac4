// Stand-ins for the phone's services that the scripts call: the ad service's script (ads_code),
// which shows no ad, and the share sheet (SocialNetworks). Each prints what it was asked.
using UnityEngine;

public class ads_code : MonoBehaviour
{
    public static ads_code instance;

    void Awake() { instance = this; }

    public void show_abmob_init() { Debug.Log("ad asked for: show_abmob_init"); }
}

public static class SocialNetworks
{
    public static void ShareURL(string message, string url) { Debug.Log("share: " + message + " " + url); }
}

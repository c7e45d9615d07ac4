/*
 * Swaps the scene skybox for the Skyboxes entry at the selected index of the Dropdown on the same
 * object, found once in Awake.
 */
using System.Security.Cryptography.X509Certificates;
using UnityEngine;
using UnityEngine.UI;


public class SkyboxChanger : MonoBehaviour
{
    public Material[] Skyboxes;
    private Dropdown _dropdown;
    public void Awake()
    {
        _dropdown = GetComponent<Dropdown>();
    }

    public void ChangeSkybox()
    {
        RenderSettings.skybox = Skyboxes[_dropdown.value];
    }
}

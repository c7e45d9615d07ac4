// Stand-in for the pieces of Unity's Standard Assets that the scripts use: the touch joystick
// (CrossPlatformInput) and the image-effect base with its distortion call. Nothing is drawn.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
    // The scene's one joystick; the host sets drag while the player drags it.
    public class Joystick : MonoBehaviour
    {
        public static Joystick instance;
        public bool drag;

        void Awake() { instance = this; }
    }
}

public class ImageEffectBase : MonoBehaviour
{
    Material effectMaterial;

    public Material material
    {
        get
        {
            if (effectMaterial == null) effectMaterial = new Material { name = GetType().Name };
            return effectMaterial;
        }
    }
}

public static class ImageEffects
{
    // Hands the distortion's values to the material, which then takes the camera's image as its
    // texture, as a blit would.
    public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination,
        float angle, Vector2 center, Vector2 radius)
    {
        material.SetFloat("_Angle", angle);
        material.SetVector("_Center", center);
        material.SetVector("_Radius", radius);
        material.mainTexture = source;
    }
}

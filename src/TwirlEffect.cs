/*
 * Hands each rendered camera image to ImageEffects.RenderDistortion with the base material and
 * this component's angle, center and radius, including in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/Displacement/Twirl")]
public class TwirlEffect : ImageEffectBase
{
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        ImageEffects.RenderDistortion(material, source, destination, angle, center, radius);
    }

    public Vector2 radius = new Vector2(0.3f, 0.3f);
    public float angle = 50;
    public Vector2 center = new Vector2(0.5f, 0.5f);
}

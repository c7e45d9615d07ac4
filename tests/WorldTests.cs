/*
 * Checks per-frame behaviour in the GamePlay scene: the order timer's display, skybox selection,
 * the swarm centre's turning and the values the twirl and vortex effects pass to their materials.
 */
using UnityEngine;
using Xunit;

public class WorldTests : Play
{
    [Fact]
    public void An_order_counts_down_one_second_each_second()
    {
        Load("GamePlay");
        Click("timer", "Order");
        // Each Step here is a single one-second frame.
        Step(1, 1);
        Assert.Matches("^00:(10|09)$", Text("timer.displaytime"));
        Step(2, 1);
        Assert.Matches("^00:(10|09)$", Text("timer.displaytime"));
    }

    [Fact]
    public void Picking_an_option_sets_its_skybox()
    {
        Load("GamePlay");
        var skyboxes = Find("SkyboxChanger").GetComponent<SkyboxChanger>().Skyboxes;
        Scenes.Pick(2);
        // Assert.Same requires the very material object from the Skyboxes list, not an equal copy.
        Assert.Same(skyboxes[2], RenderSettings.skybox);
        Scenes.Pick(0);
        Assert.Same(skyboxes[0], RenderSettings.skybox);
    }

    [Fact]
    public void The_swarm_centre_turns_at_its_speed()
    {
        Load("GamePlay");
        var turn = Find("SwarmCenter").transform;
        var start = turn.rotation.eulerAngles.y;
        // Four half-second frames make 2 s, so 40 degrees means 20 degrees per second. Adding 360
        // before the modulo handles a wrap past zero: from 350 to 30 gives (30 - 350 + 360) % 360
        // = 40.
        Step(2, 0.5f);
        Assert.Equal(40, (turn.rotation.eulerAngles.y - start + 360) % 360, 2);
    }

    [Fact]
    public void Twirl_and_vortex_hand_their_values_and_the_image_to_the_distortion()
    {
        Load("GamePlay");
        var camera = Find("maincamera");
        var twirl = camera.GetComponent<TwirlEffect>();
        twirl.angle = 80;
        // One frame lets the effects copy their fields and the camera image into their materials.
        // The centre, radius and vortex values are never set here, so they come from the scene.
        Engine.Step(0.1f);
        Assert.Equal(80, twirl.material.GetFloat("_Angle"));
        Assert.Equal(new Vector2(0.5f, 0.5f), twirl.material.GetVector("_Center"));
        Assert.Equal(new Vector2(0.3f, 0.3f), twirl.material.GetVector("_Radius"));
        Assert.Equal("camera image", twirl.material.mainTexture.name);
        var vortex = camera.GetComponent<VortexEffect>().material;
        Assert.Equal(50, vortex.GetFloat("_Angle"));
        Assert.Equal(new Vector2(0.4f, 0.4f), vortex.GetVector("_Radius"));
        Assert.Equal("camera image", vortex.mainTexture.name);
    }
}

/*
 * Tests small scene scripts: a growing line, a light that faces its target, flare brightness by
 * distance, light data passed to a material, and the shadow setting. Each script is added together
 * with the component it needs, through Add's extra types.
 */
using GlobalParameter;
using UnityEngine;
using Xunit;

public class SceneObjectTests : SceneTest
{
    [Fact]
    public void LineIsDrawnOutFromOneObjectToTheOther()
    {
        DrawLine line = Add<DrawLine>(null, typeof(LineRenderer));
        // DrawLine's own transform field is pointed at A, and the line runs from A toward B.
        line.transform = new GameObject("A").transform;
        line.destination = new GameObject("B").transform;
        line.transform.position = new Vector3(1, 0, 0);
        line.destination.position = new Vector3(1, 0, 10);
        LineRenderer renderer = line.GetComponent<LineRenderer>();
        Run(3);
        Near(new Vector3(1, 0, 0), renderer.GetPosition(0));
        // After three frames the line has reached 0.5 of the 10 units toward B; after 100 more
        // frames it has reached B.
        Near(new Vector3(1, 0, 0.5f), renderer.GetPosition(1));
        Run(100);
        Near(new Vector3(1, 0, 10), renderer.GetPosition(1));
    }

    [Fact]
    public void LightKeepsFacingItsTarget()
    {
        DirectionalLightOnEarth light = Add<DirectionalLightOnEarth>();
        light.target = new GameObject("Earth").transform;
        light.target.position = new Vector3(10, 10, 0);
        Run();
        // The forward axis points from the light at the origin toward the target at (10, 10, 0).
        Near(Vector3.Normalize(new Vector3(1, 1, 0)), light.transform.forward);
    }

    [Fact]
    public void LensFlareBrightnessFallsWithTheLightsDistance()
    {
        LensFlareBrightnessByDistance flare = Add<LensFlareBrightnessByDistance>(null, typeof(LensFlare));
        flare.lf = flare.GetComponent<LensFlare>();
        flare.light = new GameObject("Sun").transform;
        flare.light.position = new Vector3(0, 0, 1000);
        Run();
        // With the light 1000 units away, the brightness is expected to be 2 to four decimal
        // places.
        Assert.Equal(2, flare.lf.brightness, 4);
    }

    [Fact]
    public void LightsPositionAndDirectionGoToTheMaterial()
    {
        HiddenTextureScript hidden = Add<HiddenTextureScript>(null, typeof(Renderer));
        Transform light = new GameObject("dirLight").transform;
        light.position = new Vector3(1, 2, 3);
        // The light object is named dirLight, and turning it 90 degrees about y swings its forward
        // axis from +z to +x, which is the expected _LightDir.
        light.Rotate(Vector3.up, 90);
        Run();
        Material material = hidden.GetComponent<Renderer>().material;
        Near(new Vector3(1, 2, 3), material.GetVector("_LightPos"));
        Near(new Vector3(1, 0, 0), material.GetVector("_LightDir"));
    }

    [Fact]
    public void ShadowsAreTurnedOffWhenTheSettingIsOff()
    {
        Renderer renderer = Add<ShadowCasting>(null, typeof(Renderer)).GetComponent<Renderer>();
        Run();
        Assert.True(renderer.castShadows && renderer.receiveShadows);
        // The setting is read again on the next frame; the base constructor sets it back to true
        // before each test.
        GlobalParameters.shadowCastAndRecived = false;
        Run();
        Assert.False(renderer.castShadows || renderer.receiveShadows);
    }
}

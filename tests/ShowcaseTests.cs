/*
 * Checks the showcase scripts with the stub engine: the model hand-over, the UI opacity override,
 * the water's displacement keywords and the light direction written into the water's material.
 * Each test builds its scene through SceneTest, then reads state straight off transforms,
 * components, shader keywords and materials after whole frames of 1/60 s.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Water;
using Xunit;

public class ShowcaseTests : SceneTest
{
    private static GameObject Child(GameObject parent, string name)
    {
        // Children here start at the origin, whatever the parent's position.
        GameObject child = Place(name, 0f, 0f);
        child.transform.parent = parent.transform;
        child.AddComponent<SpriteRenderer>();
        return child;
    }

    [Fact]
    public void ModelsTurnThenHandOverAfterTheirTime()
    {
        GameObject second = Place("Second", 0f, 0f);
        Child(second, "Wheel");
        // The object is deactivated before its script is added, so that script wakes only when the
        // hand-over activates the object.
        second.SetActive(false);
        GameObject first = Place("First", 0f, 0f);
        GameObject left = Child(first, "Left");
        Child(first, "Right");
        ActivatingDemo02 firstDemo = first.AddComponent<ActivatingDemo02>();
        firstDemo._time = 1f;
        firstDemo.nextObj = second;
        second.AddComponent<ActivatingDemo02>();

        Run(0.5f);
        // 30° in 0.5 s on the child is 60° a second, while the parent itself stays at 0.
        Assert.Equal(30f, left.transform.eulerAngles.y, 3);
        Assert.Equal(0f, first.transform.eulerAngles.y);

        // 1.05 s in all is past _time = 1, so the hand-over is expected by now.
        Run(0.55f);
        Assert.False(first.activeSelf);
        Assert.True(second.activeSelf);
        float turned = second.transform.eulerAngles.y;
        Run(0.5f);
        Assert.Equal(turned + 30f, second.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void OpacityOverrideTakesTheGraphicsAlpha()
    {
        GameObject title = Place("Title", 0f, 0f);
        title.AddComponent<Text>().color = new Color(1f, 1f, 1f, 0.4f);
        CleanUIOpacityOverrideForCanvas withGraphic = title.AddComponent<CleanUIOpacityOverrideForCanvas>();
        CleanUIOpacityOverrideForCanvas without = Place("Bare", 0f, 0f).AddComponent<CleanUIOpacityOverrideForCanvas>();
        Run(1f / 60f);
        Assert.Equal(0.4f, withGraphic.OpacityOverride);
        Assert.Equal(0f, without.OpacityOverride);
    }

    [Fact]
    public void DisplacementKeywordsFollowTheScriptsEnabledState()
    {
        GameObject water = Place("Water", 0f, 0f);
        water.AddComponent<WaterBase>();
        GerstnerDisplace displace = water.AddComponent<GerstnerDisplace>();
        // This is checked with no frame run: the keywords are already set while AddComponent wakes
        // the script.
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
        Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));

        displace.enabled = false;
        Assert.False(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
        Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
    }

    [Fact]
    public void SpecularLightingWritesTheLightDirectionToTheWater()
    {
        GameObject sun = Place("Sun", 0f, 0f);
        sun.transform.eulerAngles = new Vector3(90f, 0f, 0f);
        GameObject water = Place("Water", 0f, 0f);
        Material material = new Material();
        water.AddComponent<WaterBase>().sharedMaterial = material;
        water.AddComponent<SpecularLighting>().specularLight = sun.transform;

        Run(1f / 60f);
        Vector4 direction = material.GetVector("_WorldLightDir");
        // MathF.Cos of 90° in radians gives a tiny nonzero float, so z is rounded before it is
        // compared with 0.
        Assert.Equal((0f, -1f, 0f), (direction.x, direction.y, System.MathF.Round(direction.z, 5)));
    }
}

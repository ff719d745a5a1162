// The start: does Unity's part for the scripts. It builds the scene as the editor would, then reads
// the player's looks from standard input, one a line, "seconds x y": the screen pixel looked at for
// that long. It plays those seconds in frames of 1/60 s and prints what the scripts produced.
using System;
using System.Globalization;
using System.Linq;
using Tobii.Gaming;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityStandardAssets.Water;

// Invariant culture makes float.Parse read input such as "0.5 960 540", and makes the output print
// decimal points, whatever the machine's locale.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// One mixer serves every script; the loop below reads its parameters back to print them.
AudioMixer mixer = new AudioMixer();
Color green = new Color(0.2f, 0.9f, 0.3f);

// With orthographicSize 5 on the stub's 1080-pixel-high screen, a world unit is 108 pixels,
// centred on pixel (960, 540); for example, pixel (312, 864) is world (-6, 3), where Fret1 sits.
Place("Main Camera", 0f, 0f).AddComponent<Camera>().orthographicSize = 5f;
Place("GazePlot", 0f, 0f).AddComponent<GazePlotter>();

for (int number = 1; number <= 7; number++)
{
    // Fret n sits at x = n - 7, so Fret1 is at -6 with tune 6 and Fret7 is at 0 with tune 0; their
    // unit-wide colliders meet, so a look exactly on an edge such as x = -5.5 lies on two frets.
    ColourChanger3 fret = Gazeable<ColourChanger3>("Fret" + number, number - 7, 3f);
    fret.masterMixer = mixer;
    fret.myString = "Pluck";
    fret.tune = 7 - number;
    fret.selectColor = green;
}
// The tuner is not gazeable; the seven names given below must match the fret objects' names.
OverallTune overallTune = Place("Tuner", 0f, 5f).AddComponent<OverallTune>();
overallTune.masterMixer = mixer;
overallTune.tuneString = "Tune";
overallTune.myString = "Pluck";
(overallTune.stringFret1, overallTune.stringFret2, overallTune.stringFret3, overallTune.stringFret4,
    overallTune.stringFret5, overallTune.stringFret6, overallTune.stringFret7) =
    ("Fret1", "Fret2", "Fret3", "Fret4", "Fret5", "Fret6", "Fret7");

ColourChanger3 knob = Gazeable<ColourChanger3>("Knob", 3f, 3f);
knob.masterMixer = mixer;
knob.myString = "KnobTouch";
knob.selectColor = green;
Text knobLabel = Place("KnobLabel", 3f, 2f).AddComponent<Text>();
// textOb names the label object placed just above, so the two names must agree.
MyTimer timer = knob.gameObject.AddComponent<MyTimer>();
timer.masterMixer = mixer;
timer.scaler = 1f;
timer.initVal = 0.5f;
timer.textOb = "KnobLabel";
timer.effect = "Drive";
timer.dB = true;

ColourChanger2 slider = Gazeable<ColourChanger2>("Slider", 0f, 0f);
slider.masterMixer = mixer;
slider.tuneString = "Gain";
slider.selectColor = green;

// Both buttons write the same Mode parameter, one with 1 and one with 2.
foreach ((string name, float x, int tune) in new[] { ("Major", 5f, 1), ("Minor", 7f, 2) })
{
    ColourChanger1 button = Gazeable<ColourChanger1>(name, x, 0f);
    button.masterMixer = mixer;
    button.tuneString = "Mode";
    button.tune = tune;
    button.selectColor = green;
}

Excite pad = Gazeable<Excite>("Pad", 6f, 3f);
pad.masterMixer = mixer;
pad.myString = "Excite";

// ModelB is made inactive before its script is added, so the stub holds that script's Awake and
// OnEnable until ModelB is activated.
GameObject modelB = Place("ModelB", -6f, -3f);
Child(modelB, "Wheel");
modelB.SetActive(false);
modelB.AddComponent<ActivatingDemo02>();
GameObject modelA = Place("ModelA", -6f, -3f);
foreach (string part in new[] { "Hull", "Mast", "Sail" })
    Child(modelA, part);
modelA.AddComponent<ActivatingDemo02>().nextObj = modelB;

GameObject title = Place("Title", 0f, -4.5f);
title.AddComponent<Text>().color = new Color(1f, 1f, 1f, 0.8f);
CleanUIOpacityOverrideForCanvas opacity = title.AddComponent<CleanUIOpacityOverrideForCanvas>();

GameObject sun = Place("Sun", 0f, 10f);
sun.transform.eulerAngles = new Vector3(50f, -30f, 0f);
GameObject water = Place("Water", 4f, -3f);
WaterBase waterBase = water.AddComponent<WaterBase>();
// The loop reads _WorldLightDir from this material after every line, so it must not be left null.
waterBase.sharedMaterial = new Material();
water.AddComponent<GerstnerDisplace>();
water.AddComponent<SpecularLighting>().specularLight = sun.transform;

int frames = 0;
string line;
while ((line = Console.ReadLine()) != null)
{
    // Numbers may be split by several spaces; a line with fewer than three numbers throws
    // IndexOutOfRangeException, and a non-number throws FormatException, ending the run.
    float[] look = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(float.Parse).ToArray();
    TobiiAPI.SetGazePoint(new GazePoint(new Vector2(look[1], look[2])));
    // Each line's frame count is rounded and added to the running total: 0.5 s plays 30 frames,
    // while 0.004 s rounds to none and only sets the gaze for the next line.
    for (int end = frames + (int)Math.Round(look[0] * 60f); frames < end; frames++)
        Engine.Frame(1f / 60f);

    Vector4 light = waterBase.sharedMaterial.GetVector("_WorldLightDir");
    // A parameter that no script has set yet prints as "-".
    string parameters = string.Join(" ", new[] { "Tune", "Pluck", "Drive", "Gain", "Mode", "Excite" }
        .Select(name => name + "=" + (mixer.GetFloat(name, out float value) ? value.ToString("0.###") : "-")));
    Console.WriteLine($"t={frames / 60f:0.00} {parameters} knob={knobLabel.text}" +
        $" model={(modelA.activeSelf ? "ModelA" : modelB.activeSelf ? "ModelB" : "none")}" +
        $" water={(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON") ? "ON" : "OFF")}" +
        $" light=({light.x:0.00},{light.y:0.00},{light.z:0.00}) opacity={opacity.OpacityOverride:0.00}");
}

static GameObject Place(string name, float x, float y)
{
    GameObject gameObject = new GameObject(name);
    gameObject.transform.position = new Vector3(x, y, 0f);
    return gameObject;
}

static void Child(GameObject parent, string name)
{
    GameObject child = Place(name, parent.transform.position.x, parent.transform.position.y);
    child.transform.parent = parent.transform;
    child.AddComponent<SpriteRenderer>();
}

// As on the scene's gaze targets: a grey sprite, its collider, the script, then GazeableObject.
static T Gazeable<T>(string name, float x, float y) where T : MonoBehaviour, new()
{
    // GazeableObject is added after the script, so the script is already on the object when
    // GazeableObject wakes.
    GameObject target = Place(name, x, y);
    target.AddComponent<SpriteRenderer>().color = new Color(0.6f, 0.6f, 0.6f);
    target.AddComponent<BoxCollider2D>();
    T script = target.AddComponent<T>();
    target.AddComponent<GazeableObject>();
    return script;
}

/*
 * Checks the gazeable instrument scripts by placing them as the example scene does, moving a
 * simulated gaze in world units and reading mixer parameters, labels, sprite colours and
 * transforms after whole frames. Each test builds its own scene through SceneTest. The look-away
 * point (0, -3) lies on no target in any of these scenes, so it stands for looking at nothing. A
 * NaN from Parameter means that no script has written that parameter yet.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class InstrumentTests : SceneTest
{
    private ColourChanger3 Fret(int number)
    {
        ColourChanger3 fret = Gazeable<ColourChanger3>("Fret" + number, number - 7, 3f);
        fret.masterMixer = mixer;
        fret.myString = "Pluck";
        fret.tune = 7 - number;
        return fret;
    }

    private ColourChanger1 Button(string name, float x, int tune)
    {
        ColourChanger1 button = Gazeable<ColourChanger1>(name, x, 0f);
        button.masterMixer = mixer;
        button.tuneString = "Mode";
        button.tune = tune;
        button.selectColor = new Color(1f, 0f, 0f);
        return button;
    }

    private MyTimer Knob(string name, float x, bool dB, float scaler)
    {
        ColourChanger3 knob = Gazeable<ColourChanger3>(name, x, 3f);
        knob.masterMixer = mixer;
        knob.myString = name + "Touch";
        Place(name + "Label", x, 2f).AddComponent<Text>();
        MyTimer timer = knob.gameObject.AddComponent<MyTimer>();
        timer.masterMixer = mixer;
        timer.textOb = name + "Label";
        timer.effect = name;
        timer.dB = dB;
        timer.scaler = scaler;
        timer.initVal = 0.5f;
        return timer;
    }

    private static string Label(string name) => GameObject.Find(name + "Label").GetComponent<Text>().text;

    [Fact]
    public void FretsPluckAndTuneAndAHeldFretLocks()
    {
        for (int number = 1; number <= 7; number++)
            Fret(number);
        OverallTune overallTune = Place("Tuner", 0f, 5f).AddComponent<OverallTune>();
        overallTune.masterMixer = mixer;
        overallTune.tuneString = "Tune";
        overallTune.myString = "Pluck";
        (overallTune.stringFret1, overallTune.stringFret2, overallTune.stringFret3, overallTune.stringFret4,
            overallTune.stringFret5, overallTune.stringFret6, overallTune.stringFret7) =
            ("Fret1", "Fret2", "Fret3", "Fret4", "Fret5", "Fret6", "Fret7");

        // (-4, 3) is Fret3, at x = 3 - 7, whose tune of 4 is expected to give Tune = 4 × 0.083.
        Look(-4f, 3f);
        Run(0.2f);
        Assert.Equal(1f, Parameter("Pluck"));
        Assert.Equal(4 * 0.083f, Parameter("Tune"));

        Look(0f, -3f);
        Run(0.2f);
        Assert.Equal(0f, Parameter("Pluck"));
        Assert.Equal(0f, Parameter("Tune"));

        // A hold past 2 s locks the fret whatever its length; the next one unlocks it.
        ColourChanger3 third = GameObject.Find("Fret3").GetComponent<ColourChanger3>();
        // After 2.5 s on Fret3 and then 0.5 s on Fret5 (x = -2), Fret3 is expected to stay locked,
        // and Pluck and Tune to keep Fret3's values.
        Look(-4f, 3f);
        Run(2.5f);
        Look(-2f, 3f);
        Run(0.5f);
        Assert.True(third.lockTune);
        Assert.Equal(1f, Parameter("Pluck"));
        Assert.Equal(4 * 0.083f, Parameter("Tune"));

        ColourChanger3 fifth = GameObject.Find("Fret5").GetComponent<ColourChanger3>();
        // Run rounds 2.5167 × 60 to 151 frames, so Fret5 is looked at for 181 frames in all before
        // the gaze returns to Fret3.
        Run(2.5f + 1f / 60f);
        Look(-4f, 3f);
        Run(2.5f);
        Assert.True(fifth.lockTune);
        Assert.False(third.lockTune);
    }

    [Fact]
    public void KnobTurnsAfterATwoSecondLookAndHoldsWhenItLeaves()
    {
        // The expected starting values follow from initVal 0.5: Drive, in dB, gives -40 + 42 × 0.5
        // = -19, and Echo, without dB, gives 0.4 × 0.5 = 0.2.
        MyTimer knob = Knob("Drive", 3f, true, 1f);
        Knob("Echo", 5f, false, 0.4f);
        Run(0.1f);
        Assert.Equal("0.50", Label("Drive"));
        Assert.Equal(-19f, Parameter("Drive"), 3);
        Assert.Equal(0.2f, Parameter("Echo"), 3);

        Look(3f, 3f);
        // The label is unchanged at 1.9 s and has risen by 2.4 s, so turning is expected to start
        // between those times.
        Run(1.9f);
        Assert.Equal("0.50", Label("Drive"));
        Run(0.5f);
        float value = float.Parse(Label("Drive"));
        Assert.True(value > 0.5f);
        // The label shows two decimals, so value can be off by 0.005, which the dB formula scales
        // to 42 × 0.005 = 0.21, inside the 0.25 tolerance.
        Assert.Equal(-40f + 42f * value, Parameter("Drive"), 0.25f);
        Run(20f / 60f);
        Assert.Equal(value + 0.1f, float.Parse(Label("Drive")), 0.011f);

        Look(0f, -3f);
        Run(0.1f);
        string label = Label("Drive");
        float angle = knob.transform.eulerAngles.z;
        Run(1f);
        Assert.Equal(label, Label("Drive"));
        Assert.Equal(angle, knob.transform.eulerAngles.z);

        // Every look past 2 s turns the knob, the ones that deselect it too.
        Look(3f, 3f);
        Run(2.5f);
        Assert.NotEqual(label, Label("Drive"));
    }

    [Fact]
    public void SliderFollowsTheGazeAfterItsHoldWithinTwoUnits()
    {
        Place("GazePlot", 0f, 0f).AddComponent<GazePlotter>();
        ColourChanger2 slider = Gazeable<ColourChanger2>("Slider", 0f, -1f);
        slider.masterMixer = mixer;
        slider.tuneString = "Gain";

        // After 1 s on a point 0.3 to the right of the slider's centre, the slider has not moved;
        // by 1.6 s it has.
        Look(0.3f, -1f);
        Run(1f);
        Assert.Equal(0f, slider.transform.position.x);
        Assert.Equal(0.25f, Parameter("Gain"));

        Run(0.6f);
        Assert.Equal(0.3f, slider.transform.position.x, 3);
        Assert.Equal(-1f, slider.transform.position.y);
        // The expected Gain values fit 0.25 + 0.125 × x: 0.2875 at x = 0.3 here, and 0.5 at x = 2
        // below.
        Assert.Equal(0.2875f, Parameter("Gain"), 0.001f);

        // Steps of 0.4 keep the gaze within the 0.5 half width of a slider that follows it; the
        // last look, 2.3, overshoots the x = 2 where the slider is expected to stop.
        foreach (float x in new[] { 0.7f, 1.1f, 1.5f, 1.9f, 2.3f })
        {
            Look(x, -1f);
            Run(0.1f);
        }
        Assert.Equal(2f, slider.transform.position.x);
        Assert.Equal(0.5f, Parameter("Gain"));
    }

    [Fact]
    public void SelectorButtonKeepsItsColourUntilAnotherTakesTheParameter()
    {
        ColourChanger1 first = Button("Major", 5f, 1);
        ColourChanger1 second = Button("Minor", 7f, 2);
        SpriteRenderer firstSprite = first.GetComponent<SpriteRenderer>();

        Look(5f, 0f);
        // The button's gaze time lies between 84 frames (1.4 s, with no Mode yet) and 102 frames
        // (1.7 s).
        Run(1.4f);
        Assert.True(float.IsNaN(Parameter("Mode")));
        Run(0.3f);
        Assert.Equal(1f, Parameter("Mode"));
        Look(0f, -3f);
        Run(0.2f);
        Assert.Equal((1f, 0f), (firstSprite.color.r, firstSprite.color.g));

        Look(7f, 0f);
        Run(1.7f);
        Assert.Equal(2f, Parameter("Mode"));
        // Once Minor takes Mode, Major's sprite is expected back to a green of 1, and Minor's to
        // show red, with a green of 0.
        Assert.Equal((1f, 1f), (firstSprite.color.r, firstSprite.color.g));
        Assert.Equal(0f, second.GetComponent<SpriteRenderer>().color.g);
    }

    [Fact]
    public void ExcitePadIsOneWhileLookedAt()
    {
        Excite pad = Gazeable<Excite>("Pad", 6f, 3f);
        pad.masterMixer = mixer;
        pad.myString = "Excite";

        Look(6f, 3f);
        Run(0.2f);
        Assert.Equal(1f, Parameter("Excite"));
        Look(0f, -3f);
        Run(0.1f);
        Assert.Equal(0f, Parameter("Excite"));
    }

    [Fact]
    public void GazeActsOnlyAfterGazeTimeAndOnlyOnAValidPoint()
    {
        // Under the screen pixel (0, 0), where the tracker's invalid point lies.
        Excite pad = Gazeable<Excite>("Pad", -960f / 108f, -5f);
        pad.masterMixer = mixer;
        pad.myString = "Excite";

        // The default point lies at pixel (0, 0) but is not valid, so half a second on it over the
        // pad writes nothing.
        Run(0.5f);
        Assert.True(float.IsNaN(Parameter("Excite")));

        Look(-960f / 108f, -5f);
        // One frame of a valid look is not enough; seven frames in all are.
        Run(1f / 60f);
        Assert.True(float.IsNaN(Parameter("Excite")));
        Run(0.1f);
        Assert.Equal(1f, Parameter("Excite"));

        Tobii.Gaming.TobiiAPI.SetGazePoint(default);
        // Going back to the invalid default drops Excite to 0 on the next frame, though that pixel
        // is still over the pad.
        Run(1f / 60f);
        Assert.Equal(0f, Parameter("Excite"));
    }
}

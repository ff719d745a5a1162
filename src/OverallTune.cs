/*
 * Sets one pitch parameter and one trigger parameter on an audio mixer from seven fret objects.
 * Each frame it finds the objects by name and reads myTune, pluckOn and lockTune from their
 * ColourChanger3. A locked fret decides the pitch, and an unlocked fret can decide it only when
 * its tune equals its expected position. Any plucked fret sets myString to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class OverallTune : MonoBehaviour
{
    public AudioMixer masterMixer;
    public string tuneString;
    public string myString;

    /// <summary>
    /// These hold scene object names, which are looked up with GameObject.Find every frame, so each
    /// name must match an active object.
    /// </summary>
    public string stringFret1;
    public string stringFret2;
    public string stringFret3;
    public string stringFret4;
    public string stringFret5;
    public string stringFret6;
    public string stringFret7;

    private int tune1;
    private int tune2;
    private int tune3;
    private int tune4;
    private int tune5;
    private int tune6;
    private int tune7;

    private bool pluck1;
    private bool pluck2;
    private bool pluck3;
    private bool pluck4;
    private bool pluck5;
    private bool pluck6;
    private bool pluck7;

    private bool myLock1;
    private bool myLock2;
    private bool myLock3;
    private bool myLock4;
    private bool myLock5;
    private bool myLock6;
    private bool myLock7;

    /// <summary>
    /// This multiplies the integer tune into the mixer value; for example, tune 6 gives 6 * 0.083 =
    /// 0.498.
    /// </summary>
    float scale = 0.083f;
    bool pluck;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Every reading is taken again each Update, so changes on the frets take effect on the
        // next frame.
        tune1 = GameObject.Find(stringFret1).GetComponent<ColourChanger3>().myTune;
        tune2 = GameObject.Find(stringFret2).GetComponent<ColourChanger3>().myTune;
        tune3 = GameObject.Find(stringFret3).GetComponent<ColourChanger3>().myTune;
        tune4 = GameObject.Find(stringFret4).GetComponent<ColourChanger3>().myTune;
        tune5 = GameObject.Find(stringFret5).GetComponent<ColourChanger3>().myTune;
        tune6 = GameObject.Find(stringFret6).GetComponent<ColourChanger3>().myTune;
        tune7 = GameObject.Find(stringFret7).GetComponent<ColourChanger3>().myTune;


        pluck1 = GameObject.Find(stringFret1).GetComponent<ColourChanger3>().pluckOn;
        pluck2 = GameObject.Find(stringFret2).GetComponent<ColourChanger3>().pluckOn;
        pluck3 = GameObject.Find(stringFret3).GetComponent<ColourChanger3>().pluckOn;
        pluck4 = GameObject.Find(stringFret4).GetComponent<ColourChanger3>().pluckOn;
        pluck5 = GameObject.Find(stringFret5).GetComponent<ColourChanger3>().pluckOn;
        pluck6 = GameObject.Find(stringFret6).GetComponent<ColourChanger3>().pluckOn;
        pluck7 = GameObject.Find(stringFret7).GetComponent<ColourChanger3>().pluckOn;

        myLock1 = GameObject.Find(stringFret1).GetComponent<ColourChanger3>().lockTune;
        myLock2 = GameObject.Find(stringFret2).GetComponent<ColourChanger3>().lockTune;
        myLock3 = GameObject.Find(stringFret3).GetComponent<ColourChanger3>().lockTune;
        myLock4 = GameObject.Find(stringFret4).GetComponent<ColourChanger3>().lockTune;
        myLock5 = GameObject.Find(stringFret5).GetComponent<ColourChanger3>().lockTune;
        myLock6 = GameObject.Find(stringFret6).GetComponent<ColourChanger3>().lockTune;
        myLock7 = GameObject.Find(stringFret7).GetComponent<ColourChanger3>().lockTune;

        // With no fret locked, the first fret in order 1 to 7 whose tune equals its expected value
        // (6 for fret 1, down to 0 for fret 7) sets the pitch. If none matches, the mixer keeps
        // its previous value.
        if (!myLock1 && !myLock2 && !myLock3 && !myLock4 && !myLock5 && !myLock6 && !myLock7)
        {
            if (tune1 == 6)
            {
                masterMixer.SetFloat(tuneString, (tune1) * scale);
            }
            else if (tune2 == 5)
            {
                masterMixer.SetFloat(tuneString, (tune2) * scale);
            }
            else if (tune3 == 4)
            {
                masterMixer.SetFloat(tuneString, (tune3) * scale);
            }
            else if (tune4 == 3)
            {
                masterMixer.SetFloat(tuneString, (tune4) * scale);
            }
            else if (tune5 == 2)
            {
                masterMixer.SetFloat(tuneString, (tune5) * scale);
            }
            else if (tune6 == 1)
            {
                masterMixer.SetFloat(tuneString, (tune6) * scale);
            }
            else if (tune7 == 0)
            {
                masterMixer.SetFloat(tuneString, (tune7) * scale);
            }
        }

        // A lock takes priority over the unlocked check above: the lowest-numbered locked fret
        // sets the pitch. Only the first locked fret is used even if several are locked.
        if (myLock1)
        {
            masterMixer.SetFloat(tuneString, (tune1) * scale);
        }
        else if (myLock2)
        {
            masterMixer.SetFloat(tuneString, (tune2) * scale);
        }
        else if (myLock3)
        {
            masterMixer.SetFloat(tuneString, (tune3) * scale);
        }
        else if (myLock4)
        {
            masterMixer.SetFloat(tuneString, (tune4) * scale);
        }
        else if (myLock5)
        {
            masterMixer.SetFloat(tuneString, (tune5) * scale);
        }
        else if (myLock6)
        {
            masterMixer.SetFloat(tuneString, (tune6) * scale);
        }
        else if(myLock7)
        {
            masterMixer.SetFloat(tuneString, (tune7) * scale);
        }

        // This script only ever writes 1 to myString, so anything that returns it to another value
        // happens outside this script.
        if (pluck1 || pluck2 || pluck3 || pluck4 || pluck5 || pluck6 || pluck7)
        {
            masterMixer.SetFloat(myString, 1);
        }

    }
}

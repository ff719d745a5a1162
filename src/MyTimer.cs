/*
 * Drives an audio mixer parameter from a knob object. While the sibling ColourChanger3 reports
 * rotateNow, the value sweeps up and down between about 0.05 and 0.95, and the knob turns with it.
 * Each step writes the value to the mixer and shows it in a Text found by name. The written
 * parameter is either val times scaler or, when dB is set, that product mapped onto a decibel
 * range.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;

public class MyTimer : MonoBehaviour
{          
    private float val = 0.01f;
    private bool startTime = false;
    public AudioMixer masterMixer;
    public float scaler;
    public float initVal;
    public string textOb;
    public string effect;
    
    private Text textObject;


    private float time;
    private bool turn; 
    private bool myON;
    private bool timerON;
    private GameObject knob;
    public bool dB;



    // Start is called before the first frame update
    void Start()
    {
        knob = this.gameObject;
        

        myON = this.gameObject.GetComponent<ColourChanger3>().isOn;
        timerON = this.gameObject.GetComponent<ColourChanger3>().timerOn;


        textObject = GameObject.Find(textOb).GetComponent<Text>();

        masterMixer.SetFloat(effect, initVal*scaler);
        val = initVal;

        if (dB)
        {
            // InverseLerp clamps val*scaler into 0..1 and Lerp maps that onto -40..2 dB; for
            // example, 0.5 gives -40 + 42*0.5 = -19 dB.
            float fraction = Mathf.InverseLerp(0, 1, val * scaler);
                float decibels = Mathf.Lerp(-40, 2, fraction);
                masterMixer.SetFloat(effect, decibels);
        }else
        {
            masterMixer.SetFloat(effect, val * scaler);
        }



    }

    // Update is called once per frame
    void Update()
    {

        myON = this.gameObject.GetComponent<ColourChanger3>().rotateNow;


        // turn holds the sweep direction: each frame adds 0.005 until val reaches 0.95, then the
        // next branch subtracts until 0.05, so the value ping-pongs.
        if (myON && !turn)
        { 
            val = val + 0.005f;
            Debug.Log("hello");
            // The rotation per frame grows with val, so the knob turns faster near the top of the
            // sweep.
            knob.transform.Rotate(0, 0, -val * 3.2f, Space.Self);


            if (val >= 1f - 0.05f)
            {
                turn = true;                
            }
            if (dB)
            {
                float fraction = Mathf.InverseLerp(0, 1, val * scaler);
                float decibels = Mathf.Lerp(-40, 2, fraction);
                masterMixer.SetFloat(effect, decibels);
            }
            else
            {
                masterMixer.SetFloat(effect, val * scaler);
            }
        }
        else if (myON && turn)
        {
            val = val - 0.005f;
            knob.transform.Rotate(0, 0, val * 3.2f, Space.Self);

            if (dB)
            {
                float fraction = Mathf.InverseLerp(0, 1, val * scaler);
                float decibels = Mathf.Lerp(-40, 2, fraction);
                masterMixer.SetFloat(effect, decibels);
            }
            else
            {
                masterMixer.SetFloat(effect, val * scaler);
            }

            if (val <= 0f + 0.05f) 
            {
                turn = false;
            }
        }



        textObject.text = val.ToString("0.00");

    }
}

/*
 * Gaze-toggled tuning control. A look copies tune into myTune, sets pluckOn, and shows full
 * opacity; holding it past 2 s flips isOn and lockTune and sets rotateNow. Each gaze end restores
 * the colour chosen by the last flip at half alpha, zeroes the myString parameter, and clears
 * pluckOn and rotateNow. myTune, pluckOn and rotateNow are only written here, never read.
 */
using UnityEngine;
using UnityEngine.Audio; 


public class ColourChanger3 : MonoBehaviour, IGazeableObject
{
    private SpriteRenderer spriteRenderer;
    private Color originalColor;
    private Color turnColor;
    public Color selectColor;
    private Color tmp;

    public AudioMixer masterMixer;
    public string myString;
    public string tuneString; 
    public int tune;
    public int myTune;
    private bool globalOn; 
    private float timer;
    public bool timerOn = false;
    public bool isOn;
    public bool pluckOn = false; 
    public bool lockTune;
    public bool rotateNow; 
    private float scale = 0.083f; 
    /// <summary>
    /// The resting alpha, applied in Awake and again on every gaze end.
    /// </summary>
    private float alpha =0.5f; 

    private void Awake() {
        spriteRenderer = GetComponent<SpriteRenderer>();
        originalColor = spriteRenderer.color;
        turnColor = originalColor;
        tmp = GetComponent<SpriteRenderer>().color;
        tmp.a = alpha;
        GetComponent<SpriteRenderer>().color = tmp;

    }

    public void gazeAction()
    {
        // Taken on every look, and kept after the look only if lockTune is set by then.
        myTune = tune; 
        spriteRenderer.color=selectColor; 
        tmp = GetComponent<SpriteRenderer>().color;
        tmp.a = 1f;
        GetComponent<SpriteRenderer>().color = tmp;
        timerOn=true; 
        pluckOn = true; 

    }

    public void currentlyGazing(){}

    public void stoppedGazing()
    {
        // Update flips lockTune before the look ends, so a look held long enough to lock keeps
        // myTune, while a look that unlocks zeroes it.
        if (!lockTune){
            myTune = 0; 
        }
      
        spriteRenderer.color=turnColor;
        tmp = GetComponent<SpriteRenderer>().color;
        tmp.a = alpha;
        GetComponent<SpriteRenderer>().color = tmp;

        timerOn = false; 
        pluckOn = false; 
        timer = 0;
        // Zeroed on every gaze end, whether or not the look lasted long enough to flip anything.
        masterMixer.SetFloat(myString, 0);
        rotateNow=false;
      
    }
 
    public float getGazeTime()
    {
        return 0.05f;
    }

    public void Update() {
        if (timerOn) {
            timer += Time.deltaTime; 
            // Once a look, past 2 s: isOn and lockTune flip, rotateNow lets the knob turn and the
            // timer stops. turnColor sets which colour remains after the gaze ends.
            if (timer > 2f && isOn==false){
                turnColor = selectColor; 
                lockTune = true; 
                rotateNow = true; 
                isOn = true; 
                timerOn = false; 

          }
            else if (timer > 2f && isOn==true) {
                turnColor = originalColor;
                lockTune = false; 
                rotateNow = true; 
                isOn = false; 
                timerOn = false; 
            } 
        }
    }
}

/*
 * Gaze-driven selector that, after a look longer than 1.5 s, writes its tune value to a mixer
 * parameter and then recolours itself by polling whether the mixer still holds that value.
 */
using UnityEngine;
using UnityEngine.Audio; 


public class ColourChanger1 : MonoBehaviour, IGazeableObject
{
    private SpriteRenderer spriteRenderer;
    private Color originalColor;
    private Color turnColor;
    public Color selectColor;
    private Color tmp;
    public AudioMixer masterMixer;
    public string tuneString;
    public int tune;
    private bool globalOn; 
    private float timer;
    public bool timerOn = false;
    public bool isOn;
    private bool lockOb;

    private void Awake() {
        spriteRenderer = GetComponent<SpriteRenderer>();
        originalColor = spriteRenderer.color;
        turnColor = originalColor;
        // The sprite rests at half alpha, while originalColor keeps the alpha read before this, so
        // setting turnColor later restores full opacity.
        tmp = GetComponent<SpriteRenderer>().color;
        tmp.a = 0.5f;
        GetComponent<SpriteRenderer>().color = tmp;

        if (isOn) {
            spriteRenderer.color=selectColor; 
        }

    }

    public void gazeAction()
    {
        spriteRenderer.color=selectColor; 
        tmp = GetComponent<SpriteRenderer>().color;
        tmp.a = 1f;
        GetComponent<SpriteRenderer>().color = tmp;
        timerOn=true; 

    }

    public void currentlyGazing(){}

    public void stoppedGazing()
    {
        spriteRenderer.color=turnColor;
        timerOn = false; 
        timer = 0;
        lockOb = false; 

      
    }
 
    public float getGazeTime()
    {
        return 0.05f;
    }

    public void Update() {
        float masterLevel = GetMasterLevel();

        if (timerOn) {
            timer += Time.deltaTime; 
            // This is not a one-shot write: it repeats every frame while the look lasts.
            if (timer > 1.5f){
                masterMixer.SetFloat(tuneString, tune);
          
          }
          
        }

        // Exact float comparison with the int tune, e.g. tune 3 matches a stored 3.0.
        if (masterLevel == tune ){
            turnColor = selectColor;
        }
        else if (masterLevel != tune && !lockOb) {  
            turnColor = originalColor;
            stoppedGazing();
            lockOb = true; 
        }
    }

        public float GetMasterLevel()
    {
        float masterLevel;
        // Returns 0 when no exposed parameter has that name, which counts as a match for tune 0.
        if (masterMixer.GetFloat(tuneString, out masterLevel))
        {
            return masterLevel;
        }
        return 0f;
    }

}

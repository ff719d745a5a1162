/*
 * Gaze-controlled slider that follows the horizontal gaze point once a look lasts over 1.5 s, and
 * stops following when the look ends. Each frame, the gaze point comes from the GazePlotter on the
 * object named GazePlot. Its x is clamped to [-2, 2], and the object's position is mapped to a
 * mixer gain from 0 to 0.5, which is written every frame.
 */
using UnityEngine;
using UnityEngine.Audio; 


public class ColourChanger2 : MonoBehaviour, IGazeableObject
{
    private SpriteRenderer spriteRenderer;
    private Color originalColor;
    private Color turnColor;
    public Color selectColor;
    private Color tmp;
    public AudioMixer masterMixer;
    public string tuneString;
    private float startPos;
    private float timer;
    public bool timerOn = false;
    public bool isOn;
    private bool lockOb;
    private GameObject point; 

    private Vector3 pointCoord; 

    private float coord;



    private void Awake() {
        // Looked up once by name; Update uses it every frame, so a GazePlot object with a
        // GazePlotter must exist.
        point = GameObject.Find("GazePlot"); 

        spriteRenderer = GetComponent<SpriteRenderer>();
        originalColor = spriteRenderer.color;
        turnColor = originalColor;
        tmp = GetComponent<SpriteRenderer>().color;
        tmp.a = 0.5f;
        GetComponent<SpriteRenderer>().color = tmp;

        // The height is fixed here, so later moves change only x and set z to 0.
        startPos = transform.position.y; 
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
        
        pointCoord = point.GetComponent<GazePlotter>().myPoint; 

        if (timerOn) {
            timer += Time.deltaTime; 
            if (timer > 1.5f && isOn==false){
                isOn = true; 
                lockOb = true;
          
          }
            else if (timer > 1.5f && isOn==true) {
                isOn = false; 
            } 
        }

        coord = pointCoord.x; 

        // Keeps the target on the slider's range, e.g. a gaze x of 3.1 becomes 2.
        if (pointCoord.x > 2f) {
            coord = 2f; 
        }
        else if (pointCoord.x < -2f) {
            coord = -2f;  
        }
        else {
            coord = pointCoord.x; 
        }

        // The object moves only while lockOb is set, and stoppedGazing clears it, so the object
        // stays where it last was.
        if (lockOb) {
            transform.position=new Vector3 (coord,startPos,0); 
        }

        // Example: x of -2 gives t 0 and gain 0, x of 0 gives t 0.5 and gain 0.25, and x of 2
        // gives gain 0.5.
        float t = Mathf.InverseLerp(-2f, 2f, transform.position.x); // Invert the lerping

        // Interpolate between min and max values based on the inverted lerp value
        float gain = Mathf.Lerp(0f, 0.5f, t);

        // Written even when the object is not locked, so the mixer always reflects the current
        // position.
        masterMixer.SetFloat(tuneString, gain);

    }

}

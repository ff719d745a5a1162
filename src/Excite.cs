/*
 * Holds a mixer parameter at 1 while the object is looked at and returns it to 0 when the look
 * ends.
 */
using UnityEngine;
using UnityEngine.Audio; 

public class Excite : MonoBehaviour, IGazeableObject
{
    public AudioMixer masterMixer;
    public string myString;

    public void gazeAction()
    {
        masterMixer.SetFloat(myString, 1f);
    }

    public void currentlyGazing() {}

    public void stoppedGazing()
    {
        masterMixer.SetFloat(myString, 0f);
    }
 
    public float getGazeTime()
    {
        return 0.05f;
    }
}

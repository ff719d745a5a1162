/*
 * Forwards gaze events from the GazeAware2d base to the sibling IGazeableObject component and
 * takes its gaze time from that component.
 */
using UnityEngine;

public class GazeableObject : GazeAware2d {

    private IGazeableObject gazeableObject;
    
    protected override void Awake()
    {
        base.Awake();
        gazeableObject = GetComponent<IGazeableObject>();
    }

    void Start()
    {
        gazeTime = gazeableObject.getGazeTime();

    }

    void OnEnable()
    {
        // Re-read on every enable as well as in Start; both fail if Awake found no
        // IGazeableObject.
        gazeTime = gazeableObject.getGazeTime();
    }

    protected override void gazeAction()
    {
        gazeableObject.gazeAction();
    }

    protected override void startedGazing()
    {
        // The start of a gaze is passed on as currentlyGazing.
        gazeableObject.currentlyGazing();
    }

    protected override void stoppedGazing()
    {
        gazeableObject.stoppedGazing();
    }
}

using Tobii.Gaming;
using UnityEngine;

/// <summary>
/// Follows the player's gaze over this object's 2D collider: startedGazing when a look lands,
/// gazeAction once the look has lasted gazeTime seconds, stoppedGazing when it leaves.
/// </summary>
[RequireComponent(typeof(Collider2D))]
public abstract class GazeAware2d : MonoBehaviour
{
    protected float gazeTime;

    private Collider2D gazeCollider;
    private bool gazing;
    private bool acted;
    private float gazedFor;

    protected virtual void Awake()
    {
        gazeCollider = GetComponent<Collider2D>();
    }

    protected void Update()
    {
        GazePoint gazePoint = TobiiAPI.GetGazePoint();
        if (!gazePoint.IsValid || !gazeCollider.OverlapPoint(Camera.main.ScreenToWorldPoint(gazePoint.Screen)))
        {
            if (gazing)
            {
                gazing = false;
                stoppedGazing();
            }
            return;
        }

        if (!gazing)
        {
            gazing = true;
            acted = false;
            gazedFor = 0f;
            startedGazing();
        }
        else
        {
            gazedFor += Time.deltaTime;
        }

        if (!acted && gazedFor >= gazeTime)
        {
            acted = true;
            gazeAction();
        }
    }

    protected abstract void gazeAction();

    protected abstract void startedGazing();

    protected abstract void stoppedGazing();
}

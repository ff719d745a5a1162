using Tobii.Gaming;
using UnityEngine;

/// <summary>
/// Plots the gaze: while the tracker's point is valid, myPoint and this object sit where the player
/// looks, in world space.
/// </summary>
public class GazePlotter : MonoBehaviour
{
    public Vector3 myPoint;

    void Update()
    {
        GazePoint gazePoint = TobiiAPI.GetGazePoint();
        if (gazePoint.IsValid)
        {
            myPoint = Camera.main.ScreenToWorldPoint(gazePoint.Screen);
            transform.position = myPoint;
        }
    }
}

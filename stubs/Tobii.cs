// Stand-in for the eye tracker's Unity API, which is not on these machines and reads a device: it
// answers with the point that the host (the start or a test) last reported.
using UnityEngine;

namespace Tobii.Gaming
{
    public struct GazePoint
    {
        public GazePoint(Vector2 screen)
        {
            Screen = screen;
            IsValid = true;
        }

        // In screen pixels.
        public Vector2 Screen { get; }
        public bool IsValid { get; }
    }

    public static class TobiiAPI
    {
        private static GazePoint gazePoint;

        public static GazePoint GetGazePoint() => gazePoint;

        // Not the tracker's: where the player looks now; default(GazePoint) is no valid look.
        public static void SetGazePoint(GazePoint point) => gazePoint = point;
    }
}

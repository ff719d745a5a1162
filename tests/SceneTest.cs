using Tobii.Gaming;
using UnityEngine;
using UnityEngine.Audio;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A new scene for each test: a main camera at the origin (108 screen pixels a world unit) and one
/// mixer. Gaze is given in world units and played in frames of 1/60 s.
/// </summary>
public abstract class SceneTest
{
    protected readonly AudioMixer mixer = new AudioMixer();

    protected SceneTest()
    {
        Engine.Clear();
        TobiiAPI.SetGazePoint(default);
        new GameObject("Main Camera").AddComponent<Camera>();
    }

    protected static GameObject Place(string name, float x, float y)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.position = new Vector3(x, y, 0f);
        return gameObject;
    }

    // As on the scene's gaze targets: SpriteRenderer, BoxCollider2D, the script, then GazeableObject.
    protected static T Gazeable<T>(string name, float x, float y) where T : MonoBehaviour, new()
    {
        GameObject gameObject = Place(name, x, y);
        gameObject.AddComponent<SpriteRenderer>();
        gameObject.AddComponent<BoxCollider2D>();
        T script = gameObject.AddComponent<T>();
        gameObject.AddComponent<GazeableObject>();
        return script;
    }

    protected static void Look(float x, float y) =>
        TobiiAPI.SetGazePoint(new GazePoint(new Vector2(960f + 108f * x, 540f + 108f * y)));

    protected static void Run(float seconds)
    {
        for (int frame = 0; frame < System.Math.Round(seconds * 60f); frame++)
            Engine.Frame(1f / 60f);
    }

    protected float Parameter(string name) => mixer.GetFloat(name, out float value) ? value : float.NaN;
}

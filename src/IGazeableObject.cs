/// <summary>
/// What a gazeable script does when GazeableObject reports a look at its object.
/// </summary>
public interface IGazeableObject
{
    void gazeAction();

    void currentlyGazing();

    void stoppedGazing();

    float getGazeTime();
}

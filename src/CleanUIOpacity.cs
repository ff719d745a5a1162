/*
 * Stores an opacity value; the Canvas subclass sets it from its Graphic's starting alpha in Start,
 * and leaves it at zero when no Graphic is attached.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class CleanUIOpacityOverride : MonoBehaviour
{
    public float OpacityOverride { get; set; }
}

public class CleanUIOpacityOverrideForCanvas : CleanUIOpacityOverride
{
    protected void Start()
    {
        Graphic graphicObject = GetComponent<Graphic>();
        if (graphicObject != null)
        {
            OpacityOverride = graphicObject.color.a;
        }
    }
}

/*
 * Shows this object for _time seconds while spinning it about its up axis each physics step, then
 * activates nextObj and hides itself, so instances can be chained.
 */
using UnityEngine;

public class ActivatingDemo02 : MonoBehaviour
{
    public float _time = 8f;
    public GameObject nextObj;
    private bool Many;

    void Start()
    {
        // The returned array includes this object's own Transform, so a length of 2 means exactly
        // one descendant, and the whole object spins as a unit instead of each rendered child.
        if (GetComponentsInChildren<Transform>().Length == 2)
        {
            Many = false;
        }
        else
        {
            Many = true;
        }

        Invoke("ShowNext", _time);
    }

    void ShowNext()
    {

        if (nextObj != null)
        {
            nextObj.SetActive(true);
        }


        gameObject.SetActive(false);
    }

    void FixedUpdate()
    {
        if (Many)
        {
            foreach (Transform childObj in GetComponentsInChildren<Transform>())
            {
                if (childObj.transform.parent != null && childObj.GetComponent<Renderer>())
                {
                    Debug.Log(childObj.transform.gameObject);
                    childObj.transform.Rotate(Vector3.up * 1f);
                }
            }
        }
        else
        {
            transform.Rotate(Vector3.up * 1f);

        }

    }
}

/*
 * Tilts this object around z by one degree per frame with W and S, clamped to 20 to about 60
 * degrees, and shows Direct while tilting. Releasing either key starts a coroutine that hides
 * Direct 3 seconds later.
 */
using UnityEngine;
using System.Collections;

public class movedirection : MonoBehaviour
{

    public Transform Direct;
    public void OpenDirect()
    {
        Direct.gameObject.SetActive(true);
    }
    IEnumerator DisDirect()
    {
        yield return new WaitForSeconds(3);
        Direct.gameObject.SetActive(false);
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.W))
        {
            // The guards only check that the angle is within 20 to 60 before rotating, so a press
            // can step one degree past an edge. The clamps below pull it back in the same frame.
            if (transform.localEulerAngles.z <= 60)
            {
                if (transform.localEulerAngles.z >= 20)
                {
                    transform.Rotate(0, 0, 1);
                    OpenDirect();
                }
            }
        }
        if (Input.GetKey(KeyCode.S))
        {
            if (transform.localEulerAngles.z >= 20)
            {
                if (transform.localEulerAngles.z <= 60)
                {
                    transform.Rotate(0, 0, -1);
                    OpenDirect();
                }
            }
        }
        // For example, W at 60 rotates to 61, and the angle is reset to 59.9.
        if (transform.localEulerAngles.z > 60)
        {
            Vector3 newrotation = transform.localEulerAngles;
            newrotation.z = 59.9f;
            transform.localEulerAngles = newrotation;
        }
        // For example, S at 20 gives 19, and the angle is reset to 20.
        if (transform.localEulerAngles.z < 20)
        {
            Vector3 newrotation = transform.localEulerAngles;
            newrotation.z = 20f;
            transform.localEulerAngles = newrotation;
        }


        if (Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.S))
        {
            // Each key release restarts the timer, so the marker hides 3 seconds after the last one.
            StopAllCoroutines();
            StartCoroutine(DisDirect());
        }

    }
}

/*
 * Each time this object is enabled, the Image's alpha fades from 1 at 4 per second, and the object
 * deactivates itself after 0.2 seconds. By then alpha has dropped to about 0.2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class redfilter : MonoBehaviour
{

    public Image myrenderer;
    float myOpa = 1f;

    public bool IsOpacity = false;

    public void SetOpacity(float rate)
    {
        Color myColor = myrenderer.color;
        myColor.a = rate;
        myrenderer.color = myColor;

    }
    IEnumerator wait()
    {
        yield return new WaitForSeconds(0.2f);

        IsOpacity = false;
        myOpa = 1f;
        transform.gameObject.SetActive(false);
    }

    void Update()
    {
        if (IsOpacity)
        {
            // Alpha is applied before it is lowered, so the first frame shows full opacity.
            SetOpacity(myOpa);

            myOpa -= Time.deltaTime * 4;
        }
    }

    public void OnEnable()
    {
        // Resetting here, and not only when the coroutine ends, restarts the fade on every enable.
        myOpa = 1f;
        IsOpacity = true;
        StartCoroutine("wait");
    }
}

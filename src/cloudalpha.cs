/*
 * Pulses the material's alpha between about 0.4 and 1 by 0.002 times rate each frame, picking a
 * new random rate at each turn. Objects named 16_0 divide every rate by 5, so they pulse more
 * slowly.
 */
using UnityEngine;

public class cloudalpha : MonoBehaviour
{
    bool fadingOut;
    float alpha;
    float rate;
    int slowdown;
    // Use this for initialization
    void Start()
    {
        slowdown = 5;
        // Random.Range(0, 10) yields 0 to 9, so the first rate is 1 to 3, or 0.2 to 0.6 for 16_0.
        rate = Random.Range(0, 10) % 3 + 1;
        if (transform.name == "16_0")
        {
            rate = rate / slowdown;
        }
        alpha = 1;
    }

    // Update is called once per frame
    void Update()
    {
        //photo alpha 1 = max
        if (fadingOut)
        {
            alpha -= 0.002f * rate;
        }
        if (!fadingOut)
        {
            alpha += 0.002f * rate;
        }
        if (alpha  < 0.4f)
        {
            fadingOut = false;
           // Later rates use %4 with no +1, so they range from 0 to 3. A 0 only stalls the fade
           // until the next frame, because alpha is still past the bound and the rate is picked
           // again.
           rate = Random.Range(0, 10) % 4;
            if (transform.name == "16_0")
            {
                rate = rate / slowdown;
            }
        }
        else if (alpha > 1)
        {
            fadingOut = true;
            rate = Random.Range(0, 10) % 4;
            if (transform.name == "16_0")
            {
                rate = rate / slowdown;
            }
        }
        Color newColor = GetComponent<Renderer>().material.color;
        newColor.a = alpha;
        GetComponent<Renderer>().material.color = newColor;
    }
}

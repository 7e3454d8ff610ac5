using UnityEngine;

/// <summary>
/// Fades a cloud's alpha up and down between about 0.4 and 1 at a random rate.
/// </summary>
public class cloudalpha : MonoBehaviour
{
    bool Check;
    float countFloat;
    float Rand;
    int dif;
    // Use this for initialization
    void Start()
    {
        dif = 5;
        // Start picks a rate of 1 to 3; later picks use % 4 and can give 0, which leaves the alpha
        // stuck until a frame with no change reaches a bound, i.e. never.
        Rand = Random.Range(0, 10) % 3 + 1;
        if (transform.name == "16_0")
        {
            // The cloud named "16_0" fades five times slower, for example a rate of 3 becomes 0.6.
            Rand = Rand / dif;
        }
        countFloat = 1;
    }

    // Update is called once per frame
    void Update()
    {
        //photo alpha 1 = max
        if (Check)
        {
            // The step is per frame, not per second, so the fade speed follows frame rate.
            countFloat -= 0.002f * Rand;
        }
        if (!Check)
        {
            countFloat += 0.002f * Rand;
        }
        if (countFloat  < 0.4f)
        {
            Check = false;
           Rand = Random.Range(0, 10) % 4;
            if (transform.name == "16_0")
            {
                Rand = Rand / dif;
            }
        }
        else if (countFloat > 1)
        {
            Check = true;
            Rand = Random.Range(0, 10) % 4;
            if (transform.name == "16_0")
            {
                Rand = Rand / dif;
            }
        }
        // Reading material creates a per-object material copy, so each cloud fades on its own.
        Color newColor = GetComponent<Renderer>().material.color;
        newColor.a = countFloat;
        GetComponent<Renderer>().material.color = newColor;
    }
}

/*
 * Sways sideways at 0.1 units per second and reverses every 3 seconds. It starts out moving left,
 * because right begins false.
 */
using UnityEngine;

public class cloudmove : MonoBehaviour
{
    bool right;
    float delayChangemove = 3;
    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {
        delayChangemove -= Time.deltaTime;
        if (delayChangemove <= 0)
        {
            // Resetting to 3 instead of adding 3 discards the overshoot, so each period runs
            // slightly longer than 3 seconds.
            delayChangemove = 3;
            if (right)
            {
                right = false;
            }
            else
            {
                right = true;
            }
        }
        if (right)
        {
            transform.Translate(Vector2.right * Time.deltaTime * 0.1f);
        }
        else
        {
            transform.Translate(-Vector2.right * Time.deltaTime * 0.1f);
        }
    }
}

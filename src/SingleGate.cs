using UnityEngine;

/// <summary>
/// Gate that removes the object X 0.3 s after the player enters its trigger.
/// </summary>
public class SingleGate : MonoBehaviour
{
    bool Delay;
    public Transform X;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Destroy is requested every frame until X is gone; each call only schedules the same
        // removal.
        if (Delay&& X!=null)
        {
            Destroy(X.gameObject, 0.3f);
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            Delay = true;
        }
    }
}

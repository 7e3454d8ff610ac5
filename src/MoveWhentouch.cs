/*
 * Moves the parent object left or right at Speed once motion has started. Motion starts at once
 * when the parent is named SnowMoveAuto, or else when objCheckGround1 enters the trigger. On that
 * contact the player is also shifted one frame's distance in the same direction.
 */
using UnityEngine;

public class MoveWhentouch : MonoBehaviour
{
    bool Delay ;
    // Use this for initialization
    public bool Right ;
    public bool Left ;
    public float Speed ;
    GameObject player;
    void Start()
    {
        player = GameObject.FindWithTag("Player");
        // A parent with this name starts moving on the first frame without waiting for contact.
        if (transform.parent.name == "SnowMoveAuto")
        {
            Delay = true;
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (Right && Delay)
        {

            transform.parent.Translate(Vector3.right * Time.deltaTime * Speed);
        }
        else if (Left && Delay)
        {
            transform.parent.Translate(Vector3.left * Time.deltaTime * Speed);
        }
        else if (Delay)
        {
            // If motion has started with neither direction set, Right becomes the default and
            // movement begins on the next frame.
            Right = true;
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.name == "objCheckGround1")
        {
            Delay = true;
            if (Right)
            {
                // This shift is one frame's distance, applied only on the entering frame, not
                // continuously.
                player.transform.Translate(Vector3.right * Time.deltaTime * Speed);
            }
            if (Left)
            {
                player.transform.Translate(Vector3.left * Time.deltaTime * Speed);
            }

        }
    }
}

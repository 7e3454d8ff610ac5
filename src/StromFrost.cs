/*
 * Drifts down and left at Speed on each axis every second. When it touches the player, it hides
 * itself, sets the player's PlayerUnlock.control to false and raises checkGotHit1. After Times
 * seconds it sets control back to true, clears the hit flag and destroys itself.
 */
using UnityEngine;

public class StromFrost : MonoBehaviour
{
    public float Times ;
    bool Delay;
    float Timedelay;
    GameObject player;
    // Use this for initialization
    void Start()
    {
        Timedelay = Times;
        this.player = GameObject.FindWithTag("Player");
    }
    public float Speed;
    // Update is called once per frame
    void Update()
    {
        // Translate works in local space, so a rotated object drifts along its own axes. At Speed
        // 1 it covers about 1.41 units per second diagonally.
        transform.Translate(-Speed * Time.deltaTime, -Speed * Time.deltaTime, 0);
        // The countdown pauses whenever the player lacks a Player component.
        if (Delay && player.GetComponent<Player>() != null)
        {
            Timedelay -= Time.deltaTime;
            if (Timedelay <=0)
            {
                player.GetComponent<PlayerData>().PlayerUnlock.control = true;
                player.GetComponent<Player>().checkGotHit1 = false;
                Timedelay = Times;
                Destroy(gameObject);
            }
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            player.GetComponent<PlayerData>().PlayerUnlock.control = false;
            transform.GetComponent<Renderer>().enabled = false;
            player.GetComponent<Player>().checkGotHit1 = true;


            Delay = true;

        }
    }
}

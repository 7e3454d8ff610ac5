/*
 * When the player touches this object, the player's move speed rises to the Start speed plus
 * Speed. After CountDelay seconds the Start speed is restored and the object destroys itself. The
 * renderer doubles as a used marker, so only the first touch applies the boost.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class IceSketch : MonoBehaviour
{
    float ms ;
    bool Delay ;
    public float CountDelay ;
    GameObject player ;
    // Use this for initialization
    void Start()
    {
        player = GameObject.FindWithTag("Player");
        data = player.GetComponent<PlayerData>();
        // The base speed is read once here and restored later. For example, ms 5 and Speed 2 give
        // 7 during the effect and 5 afterwards.
        ms = data.playerStat.MoveSpeed;
    }

    // Update is called once per frame
    void Update()
    {
        if (Delay)
        {
            CountDelay -= Time.deltaTime;
        }
        // If CountDelay starts at 0 or below, this branch runs on the first frame, before any
        // touch.
        if (CountDelay <= 0)
        {
            data.playerStat.MoveSpeed = ms;
            Destroy(gameObject);
        }
    }
    public float Speed;
    PlayerData data;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            if (transform.GetComponent<Renderer>().enabled)
            {
                data.playerStat.MoveSpeed = ms + Speed;
                Delay = true;
            }
            transform.GetComponent<Renderer>().enabled = false;
        }

    }


}

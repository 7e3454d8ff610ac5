/*
 * When the player first touches this object, the player's move speed is set to SpeedDrop and two
 * countdowns start. Every COuntHp seconds the player loses one HP and a hit flag is set; the flag
 * clears 0.3 seconds later. After CountDelay seconds the speed recorded at Start is restored and
 * the object destroys itself. The renderer serves as a used marker, so only the first touch starts
 * the effect. All of this pauses while player is null or lacks a Player component.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class PoisonMushroom : MonoBehaviour
{

    public GameObject player;
    bool Delay;
    public float CountDelay ;
    public float COuntHp ;
    private float COuntHpDown;
    private float ms;
    public float SpeedDrop ;
    // Use this for initialization
    void Start()
    {
        COuntHpDown = COuntHp;
        // The extra 0.2 seconds lets a damage tick that falls at the same moment as the end happen
        // first. For example, CountDelay 3 and COuntHp 1 give ticks near 1, 2 and 3 seconds, and
        // removal at 3.2.
        CountDelay += 0.2f;

        // playerdata has to be assigned before Start, because the base speed is read from it here.
        ms = playerdata.playerStat.MoveSpeed;
    }
    bool Relesehit;
    float DelayRelese= 0.3f;
    public PlayerData playerdata;
    // Update is called once per frame
    void Update()
    {
        if (player != null && player.GetComponent<Player>() != null)
        {
            // Releases the hit state about 0.3 s after each damage tick.
            if (Relesehit)
            {
                DelayRelese -= Time.deltaTime;
            }
            if (DelayRelese <= 0)
            {
                player.GetComponent<Player>().checkGotHit1 = false;
                Relesehit = false;
                DelayRelese = 0.3f;
            }
            if (Delay)
            {
                CountDelay -= Time.deltaTime;
            }
            if (Delay)
            {
                COuntHpDown -= Time.deltaTime;
            }
            if (COuntHpDown <= 0)
            {
                COuntHpDown = COuntHp;
                // At HP 1 or less the tick sets die instead of a hit and clears player, which
                // stops all later updates here. HP is lowered in both cases, for example 2 to 1
                // with a hit, then 1 to 0 with death.
                if (playerdata.playerStat.HP > 1)
                {
                    player.GetComponent<Player>().checkGotHit1 = true;
                    player.GetComponent<PlayerData>().PlayerUnlock.control = true;
                    Relesehit = true;
                }
                else
                {
                    player.GetComponent<Player>().die = true;
                    player = null;
                }
                playerdata.playerStat.HP--;
            }
            if (CountDelay <= 0)
            {
                playerdata.playerStat.MoveSpeed = ms;
                Destroy(gameObject);
            }
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            if (transform.GetComponent<Renderer>().enabled)
            {
                playerdata.playerStat.MoveSpeed = SpeedDrop;
                Delay = true;
            }
            transform.GetComponent<Renderer>().enabled = false;
        }
    }
}

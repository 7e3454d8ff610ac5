/*
 * Drives enemy behavior by the object's name. Each frame, Update looks up the object named
 * "Player", stores the horizontal gap to it, and calls the routine whose name matches this object,
 * with or without the "(Clone)" suffix that Unity adds to instantiated copies. The routines share
 * timeDelay, phase and the Atk/Def flags as per-object state. They read speed, hp, bullet prefabs
 * and timmer from the MonsterData on the same object, and they move the enemy by
 * transform.Translate, Rigidbody2D velocity or force. Spawned shots get caldmg's value as their
 * name, which DamageReciver parses back into damage on a hit.
 */
using UnityEngine;
using UnityEngine.UI;
public class ActionMonster : MonoBehaviour
{
    Animator anim;
    GameObject findPlayer;
    /// <summary>
    /// Two-step attack cycle for Enemy1 and Enemy7: 0 means the next timer expiry starts an attack,
    /// and 1 means it ends one.
    /// </summary>
    int phase;
    /// <summary>
    /// Starting local position, which Enemy5 restores on its timer and whenever it drifts too far.
    /// </summary>
    Vector3 pos;
    MonsterData data;
    /// <summary>
    /// Countdown in seconds shared by whichever routine this object runs; most routines refill it
    /// from data.timmer, but Enemy5 uses a fixed 3.
    /// </summary>
    float timeDelay;
    /// <summary>
    /// Refreshed at the top of each Update and used as the horizontal trigger range by Enemy1,
    /// Enemy7 and Enemy12.
    /// </summary>
    float distanceX = 0;

    [SerializeField] private Transform objCheckGround;
    /// <summary>
    /// Prefab that Enemy6 spawns once when the player comes close.
    /// </summary>
    public Transform bigfriend;
    private bool leftOrRight;
    /// <summary>
    /// Set after Enemy8's push and never cleared, so each object pushes only once.
    /// </summary>
    private bool firsttime;
    /// <summary>
    /// Enemy9's walking direction, flipped on its random timer; it starts false, so the first walk
    /// is to the left.
    /// </summary>
    private bool right;
    /// <summary>
    /// Atk and Def decide whether Enemy1 and Enemy7 step toward the player, and playAnimation feeds
    /// them to Enemy1's Animator.
    /// </summary>
    public bool Atk;
    public bool Def;

    /// <summary>
    /// Allows one shot per attack phase: it is set when an attack starts and cleared after the
    /// shot.
    /// </summary>
    private bool shotLimit;

    /// <summary>
    /// Seconds until Enemy9 turns around; the first turn comes after 3 s and later ones after 3 to
    /// 5 s.
    /// </summary>
    private float delayChangemove = 3;
    /// <summary>
    /// Seconds until Enemy11 regains one hp while it is at or below its active threshold.
    /// </summary>
    private float delayregen = 2;

    /// <summary>
    /// Static, so every instance overwrites the same array whenever an Enemy10 searches for
    /// neighbors.
    /// </summary>
    public static GameObject[] monster;

    /// <summary>
    /// Makes Enemy10's heal on death happen once.
    /// </summary>
    private bool heal;

    /// <summary>
    /// Cleared after Enemy6 spawns bigfriend, so it spawns only once.
    /// </summary>
    private bool call = true;

	/// <summary>
	/// Enemy12 casts one ground line from 3 to 1 and another from 4 to 2.
	/// </summary>
	public Transform objCheckGround1;
	public Transform objCheckGround2;
	public Transform objCheckGround3;
	public Transform objCheckGround4;
    /// <summary>
    /// Enemy12 fires when this is true, then backs away until both ground lines hit and re-arm it.
    /// </summary>
    private bool canShoot = true;
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        data = GetComponent<MonsterData>();
        timeDelay = 0;
        // Stored relative to the parent, which is what Enemy5 restores when it snaps back.
        pos = transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        // Looked up by name every frame; if no object named "Player" exists, Find returns null and
        // the next line throws.
        findPlayer = GameObject.Find("Player");
        distanceX = Mathf.Abs(transform.position.x - findPlayer.transform.position.x);

        // Names are compared exactly, so a renamed instance or a doubled clone suffix runs no
        // routine.
        if (transform.name == "Test" || transform.name == "Test(Clone)")
        {
            TestMove();
        }
        if (transform.name == "EnemyJump" || transform.name == "EnemyJump(Clone)")
        {
            EnemyJumpPath();
        }
        if (transform.name == "EnemyJumpAway" || transform.name == "EnemyJumpAway(Clone)")
        {
            EnemyJumpAwayPath();
        }
        if (transform.name == "EnemyWall" || transform.name == "EnemyWall(Clone)")
        {
            EnemyWallPath();
        }
        if (transform.name == "Enemy1" || transform.name == "Enemy1(Clone)")
        {
            Enemy1();
        }
        if (transform.name == "Enemy2" || transform.name == "Enemy2(Clone)")
        {
            Enemy2();
        }
        if (transform.name == "Enemy4" || transform.name == "Enemy4(Clone)")
        {
            Enemy4();
        }
        if (transform.name == "Enemy5" || transform.name == "Enemy5(Clone)")
        {
            Enemy5();
        }
        if (transform.name == "Enemy6" || transform.name == "Enemy6(Clone)")
        {
            Enemy6();
        }
        if (transform.name == "Enemy7" || transform.name == "Enemy7(Clone)")
        {
            Enemy7();
        }
        if (transform.name == "Enemy8" || transform.name == "Enemy8(Clone)")
        {
            Enemy8();
        }
        if (transform.name == "Enemy9" || transform.name == "Enemy9(Clone)")
        {
            Enemy9();
        }
        if (transform.name == "Enemy10" || transform.name == "Enemy10(Clone)")
        {
            Enemy10();
        }
        if (transform.name == "Enemy11" || transform.name == "Enemy11(Clone)")
        {
            Enemy11();
        }
        if (transform.name == "Enemy12" || transform.name == "Enemy12(Clone)")
        {
            Enemy12();
        }
    }
    /// <summary>
    /// Damage for every shot this class spawns; it travels as the bullet's name, and DamageReciver
    /// turns it back into a number with int.Parse.
    /// </summary>
    int caldmg()
    {
        int dmg = 2;
        return dmg;
    }
    /// <summary>
    /// Hops toward the player when the player is within 1.3 units across and 0.3 vertically, then
    /// waits data.timmer before the next hop. While no hop happens the timer stays expired, so the
    /// range is tested every frame.
    /// </summary>
    void EnemyJumpPath()
    {
        timeDelay -= Time.deltaTime;

        if (timeDelay <= 0)
        {
            if (Mathf.Abs(transform.position.x - findPlayer.transform.position.x) <= 1.3f)
            {
                if (Mathf.Abs(transform.position.y - findPlayer.transform.position.y) <= 0.3f)
                {
                    if ((transform.position.x - findPlayer.transform.position.x) > 0) {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-2f, 2f);
                    }
                    else {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(2f, 2f);
                    }
                    timeDelay = data.timmer;
                }
            }
        }
    }

    /// <summary>
    /// Uses the same trigger as EnemyJumpPath but hops away, slower on x. The timer is refilled
    /// whenever it expires, even with no hop, so the range is tested only once every data.timmer
    /// seconds.
    /// </summary>
    void EnemyJumpAwayPath()
    {
        timeDelay -= Time.deltaTime;

        if (timeDelay <= 0)
        {
            if (Mathf.Abs(transform.position.x - findPlayer.transform.position.x) <= 1.3f)
            {
                if (Mathf.Abs(transform.position.y - findPlayer.transform.position.y) <= 0.3f)
                {
                    if ((transform.position.x - findPlayer.transform.position.x) > 0) 
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(1f, 2f);
                    } 
                    else 
                    {
                        GetComponent<Rigidbody2D>().velocity = new Vector2(-1f, 2f);
                    }
                }
            }
            timeDelay = data.timmer;
        }
    }

    /// <summary>
    /// While the player is within 1 unit across and 0.4 vertically, this turns toward them and
    /// fires objBullet[0] with that rotation every data.timmer seconds.
    /// </summary>
    void EnemyWallPath()
    {
        // Counts down even while the player is out of range, so after a long pause the first frame
        // in range fires at once.
        timeDelay -= Time.deltaTime;

        if (Mathf.Abs(transform.position.x - findPlayer.transform.position.x) <= 1f)
        {
            if (Mathf.Abs(transform.position.y - findPlayer.transform.position.y) <= 0.4f)
            {
                Vector3 difference = transform.position - findPlayer.transform.position;
                // Atan2 of the negated difference is the angle from this enemy to the player; for
                // example, a player 1 unit to the left gives 180 degrees.
                transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, Mathf.Atan2(-difference.y, -difference.x) * Mathf.Rad2Deg));

                if (timeDelay <= 0)
                {
                    var instance = Instantiate(data.objBullet[0], transform.position, transform.rotation);
                    instance.name = caldmg().ToString();
                    timeDelay = data.timmer;
                }
            }
        }

    }

    /// <summary>
    /// Spawns bigfriend once, 20 units to the right, when the player gets close.
    /// </summary>
    void Enemy6()
    {
        if (call)
        {
            // FindDistance returns the squared distance, so 0.4 here means about 0.63 units.
            if (FindDistance(findPlayer.transform.position, transform.position) <= 0.4f)
            {
                Vector3 bigfriendPos;

                bigfriendPos = transform.position;
                bigfriendPos.x += 20;

                Instantiate(bigfriend, bigfriendPos, Quaternion.identity);

                call = false;
            }
        }
    }

    /// <summary>
    /// Works like Enemy1, but it reacts only when the player is also within 1 unit vertically, and
    /// it fires one bullet from a randomly jittered point per attack.
    /// </summary>
    void Enemy7()
    {
        if (distanceX <= 1)    //ระยะ trigger ให้หันหน้ามาทางผู้เล่น
        {
            if (Mathf.Abs(transform.position.y - findPlayer.transform.position.y) <= 1)
            {
                Vector3 scale;
                if ((transform.position.x - findPlayer.transform.position.x) > 0) //if you attack the enemy back, the enemy will confront you
                {
                    scale = transform.localScale;	
                    scale.x = 1;
                    transform.localScale = scale;
                }
                else
                {
                    scale = transform.localScale;
                    scale.x = -1;
                    transform.localScale = scale;
                }


                // The timer runs only while the player is in range, so leaving range pauses the
                // attack cycle.
                timeDelay -= Time.deltaTime;


                if (timeDelay <= 0)
                {
                    // Phase 0 starts an attack and arms one shot, phase 1 ends it.
                    if (phase == 0)
                    {
                        shotLimit = true;
                        Def = false;
                        Atk = true;
                        phase++;
                    }

                    else if (phase == 1)
                    {
                        Atk = false;
                        phase = 0;
                    }
                    // Example with timmer 3: the attack starts, the shot fires one second later
                    // when timeDelay falls to 2, and the enemy steps toward the player during the
                    // last second.
                    timeDelay = data.timmer;
                }
                if (timeDelay <= 2 && shotLimit && Atk)
                {
                    // Random.Range with int bounds excludes 100, so this is 0 or 1, a coin flip
                    // for the sign of the x offset.
                    int randoffset = Random.Range(0, 100) % 2;
                    // This local pos hides the field of the same name, so the stored start
                    // position is untouched.
                    Vector3 pos = transform.position;
                    
                    
                    if (randoffset == 0)
                    {
                        // The % 10 gives 0 to 9, so each axis shifts by 0 to 0.18 units; for
                        // example, 37 gives 7 * 0.02 = 0.14.
                        pos.x += ((Random.Range(0, 100) % 10) * 0.02f);
                    }
                    else
                    {
                        pos.x -= ((Random.Range(0, 100) % 10) * 0.02f);
                    }

                    randoffset = Random.Range(0, 100) % 2;

                    if (randoffset == 0)
                    {
                        pos.y += ((Random.Range(0, 100) % 10) * 0.02f);
                    }
                    else
                    {
                        pos.y -= ((Random.Range(0, 100) % 10) * 0.02f);
                    }

                    var instance = Instantiate(data.objBullet[2], pos, Quaternion.identity);
                    
                    // The bullet is rotated to point from a spot 0.2 above the enemy toward its
                    // spawn point, so the jitter sets its heading; a spawn 0.1 right and 0.2 up of
                    // the enemy gives 0 degrees.
                    Vector3 difference = transform.position;
                    difference.y += 0.2f;
                    difference = instance.transform.position - difference;
                    instance.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, Mathf.Atan2(difference.y, difference.x) * Mathf.Rad2Deg));
                    instance.name = caldmg().ToString();
                    shotLimit = false;
                }
            }
            else
            {
                // When the player is out of vertical range, the attack is dropped, but timeDelay
                // and phase keep their values, so the cycle resumes where it stopped.
                Atk = false;
                Def = true;
            }
        }
        else
        {
            Atk = false;
            Def = true;
        }

        if (Atk)
        {
            // Steps toward the player only during the final second before the timer expires.
            if (timeDelay >= 0 && timeDelay <= 1)
            {
                if ((transform.position.x - findPlayer.transform.position.x) > 0) //เดิน
                {
                    Vector3 scale = transform.localScale;
                    scale.x = 1;
                    transform.localScale = scale;
                    transform.Translate(Vector2.right * Time.deltaTime * (-1) * data.Mspeed);
                }
                else
                {
                    transform.Translate(Vector2.right * Time.deltaTime * data.Mspeed);
                    Vector3 scale = transform.localScale;
                    scale.x = -1;
                    transform.localScale = scale;
                }
            }
        }

    }

    /// <summary>
    /// Chaser that gets one strong push toward the player on first contact and then walks toward
    /// them.
    /// </summary>
    void Enemy8()
    {
        if ((Mathf.Abs(transform.position.x - findPlayer.transform.position.x) <= 1))
        {
            // True when the player is less than 1 unit above this enemy, or anywhere below it.
            if (transform.position.y - findPlayer.transform.position.y > -1)
            {
                if (!firsttime)
                {
                    if ((transform.position.x - findPlayer.transform.position.x) > 0)
                    {
                        // A force of 5000 applied for a single frame in the default Force mode;
                        // how far it moves the enemy depends on the body's mass and the physics
                        // step.
                        GetComponent<Rigidbody2D>().AddForce(-Vector2.right * 5000);
                    }
                    else
                    {
                        GetComponent<Rigidbody2D>().AddForce(Vector2.right * 5000);
                    }

                    firsttime = true;
                }

                if ((transform.position.x - findPlayer.transform.position.x) > 0)
                {
                    Vector3 scale = transform.localScale;
                    scale.x = 1;
                    transform.localScale = scale;
                    // Scale.x 1 goes with moving left and -1 with moving right, the same
                    // convention as the other walking routines.
                    transform.Translate(Vector2.right * Time.deltaTime * (-1) * data.Mspeed);
                }
                else
                {
                    Vector3 scale = transform.localScale;
                    scale.x = -1;
                    transform.localScale = scale;
                    transform.Translate(Vector2.right * Time.deltaTime * (1f) * data.Mspeed);
                }
            }
        }
    }

    /// <summary>
    /// Patrols back and forth regardless of the player, turning on a random timer.
    /// </summary>
    void Enemy9()
    {
        delayChangemove -= Time.deltaTime;
        if (delayChangemove <= 0)
        {
            // Float Random.Range includes both ends, so the next leg lasts from 3 to 5 seconds.
            delayChangemove = Random.Range(3f, 5f);

            if (right == true)
            {
                right = false;
            }
            else
            {
                right = true;
            }
        }

        if (right == true)
        {
            Vector3 scale = transform.localScale;
            scale.x = -1;
            transform.localScale = scale;
            transform.Translate(Vector2.right * Time.deltaTime * (1f) * data.Mspeed);
        }
        else
        {
            Vector3 scale = transform.localScale;
            scale.x = 1;
            transform.localScale = scale;
            transform.Translate(Vector2.right * Time.deltaTime * (-1) * data.Mspeed);
        }
    }

    /// <summary>
    /// Walks toward the player like Enemy8 but without the push, and once its hp reaches zero it
    /// gives one hp to nearby enemies a single time.
    /// </summary>
    void Enemy10()
    {
        if ((Mathf.Abs(transform.position.x - findPlayer.transform.position.x) <= 1))
        {
            if ((transform.position.y - findPlayer.transform.position.y) > -1)
            {
                if ((transform.position.x - findPlayer.transform.position.x) > 0)
                {
                    Vector3 scale = transform.localScale;
                    scale.x = 1;
                    transform.localScale = scale;
                    transform.Translate(Vector2.right * Time.deltaTime * (-1) * data.Mspeed);
                }
                else
                {
                    Vector3 scale = transform.localScale;
                    scale.x = -1;
                    transform.localScale = scale;
                    transform.Translate(Vector2.right * Time.deltaTime * (1f) * data.Mspeed);
                }
            }
        }

        if (data.hp <= 0)
        {
            if (!heal)
            {
                // Writes the shared static array, so other instances see this list until the next
                // search.
                monster = GameObject.FindGameObjectsWithTag("Enemy");
                foreach (GameObject go in monster) 
                {
                    // A squared distance below 0.5 means within about 0.71 units.
                    if (FindDistance(transform.position, go.transform.position) < 0.5)
                    {
                        go.GetComponent<MonsterData>().hp++;
                    }
                    // Set inside the loop, so when no Enemy-tagged object is found it stays false
                    // and the search repeats next frame.
                    heal = true;
                }
            }
        }
    }

    /// <summary>
    /// Chases while hp is above 3. At 3 or below it drops the Enemy tag, moves to layer 8, stops
    /// moving and regains 1 hp every 2 seconds until it becomes active again.
    /// </summary>
    void Enemy11()
    {
        if (data.hp > 3)
        {
            if ((Mathf.Abs(transform.position.x - findPlayer.transform.position.x) <= 1))
            {
                if ((transform.position.y - findPlayer.transform.position.y) > -1)
                {
                    if ((transform.position.x - findPlayer.transform.position.x) > 0)
                    {
                        Vector3 scale = transform.localScale;
                        scale.x = 1;
                        transform.localScale = scale;
                        transform.Translate(Vector2.right * Time.deltaTime * (-1) * data.Mspeed);
                    }
                    else
                    {
                        Vector3 scale = transform.localScale;
                        scale.x = -1;
                        transform.localScale = scale;
                        transform.Translate(Vector2.right * Time.deltaTime * (1f) * data.Mspeed);
                    }
                }
            }
            gameObject.tag = "Enemy";
            gameObject.layer = 0;
        }
        else
        {
            // With the tag cleared, Enemy10's search for "Enemy" objects no longer finds it.
            gameObject.tag = "Untagged";
            gameObject.layer = 8;
            delayregen -= Time.deltaTime;
            if (delayregen <= 0)
            {
                gameObject.GetComponent<MonsterData>().hp++;
                // Example: hp 2 becomes 3 after 2 s and 4 after 4 s, and the next frame restores
                // the Enemy tag and layer 0.
                delayregen = 2;
            }
        }
    }

    /// <summary>
    /// Shoots once when the player is within 1.5 units across and not 1 unit or more above, then
    /// backs away until both ground lines hit the ground layer, which re-arms the shot.
    /// </summary>
    void Enemy12()
    {
        // NameToLayer gives the index of the "ground" layer, and 1 << index turns it into the
        // layer mask that Linecast expects.
        bool groundradius = Physics2D.Linecast(objCheckGround3.position, objCheckGround1.position, 1 << LayerMask.NameToLayer("ground"));
		Debug.DrawLine(objCheckGround3.position, objCheckGround1.position, Color.red);
		bool groundradius2 = Physics2D.Linecast(objCheckGround4.position, objCheckGround2.position, 1 << LayerMask.NameToLayer("ground"));
		Debug.DrawLine(objCheckGround4.position, objCheckGround2.position, Color.red);

        if (distanceX <= 1.5)    //ระยะ trigger ให้ยิง
        {
            if (transform.position.y - findPlayer.transform.position.y > -1)
            {
                if (canShoot)
                {
                    // A player to the right or at the same x gets objBullet[1], and a player to
                    // the left gets objBullet[0]; Enemy1 makes the same choice.
                    if (findPlayer.transform.position.x >= transform.position.x)
                    {
                        var instance = Instantiate(data.objBullet[1], transform.position, Quaternion.identity);  //ยิง กระสุน ออกไป
                        instance.name = caldmg().ToString();
                    }
                    else
                    {
                        var instance = Instantiate(data.objBullet[0], transform.position, Quaternion.identity);
                        instance.name = caldmg().ToString();
                    }
                    canShoot = false;
                }
                else
                {
                    if (!groundradius || !groundradius2)
                    {
                        // Unlike the other routines, this translates away from the player: a
                        // player on the left gives scale 1 and movement to the right.
                        if ((transform.position.x - findPlayer.transform.position.x) > 0) //if you attack the enemy back, the enemy will confront you
                        {
                            Vector3 scale = transform.localScale;
                            scale.x = 1;
                            transform.localScale = scale;
                            transform.Translate(Vector2.right * Time.deltaTime * (1) * data.Mspeed);
                        }
                        else
                        {
                            Vector3 scale = transform.localScale;
                            scale.x = -1;
                            transform.localScale = scale;
                            transform.Translate(Vector2.right * Time.deltaTime * (-1) * data.Mspeed);
                        }
                    }
                    else if (groundradius || groundradius2)
                    {
                        canShoot = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns toward the player within 1.5 units across and alternates attack and defense phases of
    /// data.timmer seconds each. It fires one bullet per attack and drives the Animator through
    /// playAnimation.
    /// </summary>
    void Enemy1()
    {

        if (distanceX <= 1.5)    //ระยะ trigger ให้หันหน้ามาทางผู้เล่น
        {
            Vector3 scale;
            if ((transform.position.x - findPlayer.transform.position.x) > 0) //if you attack the enemy back, the enemy will confront you
            {
                scale = transform.localScale;
                scale.x = 1;
                transform.localScale = scale;
            }
            else
            {
                scale = transform.localScale;
                scale.x = -1;
                transform.localScale = scale;
            }


            // Example with timmer 3: since timeDelay starts at 0, the first frame in range starts
            // an attack. The shot fires 1 s later when timeDelay reaches 2, the enemy walks toward
            // the player during the final second, and then 3 s of defense follow.
            timeDelay -= Time.deltaTime;


            if (timeDelay <= 0)
            {
                if (phase == 0)
                {
                    shotLimit = true;
                    Def = false;
                    Atk = true;
                    phase++;
                }

                else if (phase == 1)
                {
                    Atk = false;
                    Def = true;
                    phase = 0;
                }
                timeDelay = data.timmer;
            }
            // If timmer is 2 or less, the shot fires on the same frame the attack starts.
            if (timeDelay <= 2 && shotLimit && Atk)
            {
                if (findPlayer.transform.position.x >= transform.position.x)
                {
                    var instance = Instantiate(data.objBullet[1], transform.position, Quaternion.identity);
                    instance.name = caldmg().ToString();
                }
                else
                {
                    var instance = Instantiate(data.objBullet[0], transform.position, Quaternion.identity);
                    instance.name = caldmg().ToString();
                }
                shotLimit = false;
            }
        }
        else
        {
            // Out of range the enemy defends, but timeDelay and phase are kept, so the cycle
            // resumes where it paused.
            Atk = false;
            Def = true;
        }

        if (Atk)
        {
            if (timeDelay >= 0 && timeDelay <= 1)
            {
                if ((transform.position.x - findPlayer.transform.position.x) > 0) //เดิน
                {
                    Vector3 scale = transform.localScale;
                    scale.x = 1;
                    transform.localScale = scale;
                    transform.Translate(Vector2.right * Time.deltaTime * (-1) * data.Mspeed);
                }
                else
                {
                    transform.Translate(Vector2.right * Time.deltaTime * data.Mspeed);
                    Vector3 scale = transform.localScale;
                    scale.x = -1;
                    transform.localScale = scale;
                }
            }
        }
        // Called only from this routine, so the Animator is updated only for Enemy1.
        playAnimation();
    }
    /// <summary>
    /// Stays near its start position: every 3 seconds it snaps back, and it jumps when the player
    /// is within 0.02 units across and above it.
    /// </summary>
    void Enemy5()
    {
        // Uses a fixed 3 s rather than data.timmer; because timeDelay starts at 0, the first reset
        // happens on the first frame.
        float interval = 3;
        timeDelay -= Time.deltaTime;

        if (timeDelay <= 0)
        {
            transform.localPosition = pos;
            timeDelay = interval;
        }

        if (Mathf.Abs(findPlayer.transform.position.x - transform.position.x) <= 0.02f)
        {
            if (findPlayer.transform.position.y > transform.position.y)
            {
                transform.GetComponent<Rigidbody2D>().AddForce(Vector2.up * 300);
            }
        }

        // Needs a parent transform; once the enemy is 0.5 or more from the parent's height, it is
        // snapped back and its velocity is zeroed.
        if (Mathf.Abs(transform.position.y - transform.parent.position.y) >= 0.5f)
        {
            transform.localPosition = pos;
            transform.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        }
    }

    /// <summary>
    /// Returns the squared distance, not the distance: points 0.3 and 0.4 apart give 0.25, so
    /// callers' thresholds are squared ranges.
    /// </summary>
    public float FindDistance(Vector3 Me,Vector3 closest){
        
		 float closestDistanceSqr = Mathf.Infinity;
            Vector3 directionToTarget = Me - closest;
            float dSqrToTarget = directionToTarget.sqrMagnitude;
            // Any finite value passes this test, so Infinity is returned only for an infinite or
            // NaN squared distance.
            if (dSqrToTarget < closestDistanceSqr)
            {
                closestDistanceSqr = dSqrToTarget;
                return Mathf.Abs(closestDistanceSqr);
            }
            return Mathf.Infinity;
    }

    /// <summary>
    /// Within 1 unit across, closes in on the player on both axes at data.Mspeed, with no vertical
    /// range limit.
    /// </summary>
    void Enemy2()
    {

        if ((Mathf.Abs(transform.position.x - findPlayer.transform.position.x) <= 1))
        {
            if ((transform.position.x - findPlayer.transform.position.x) > 0)
            {
                Vector3 scale = transform.localScale;
                scale.x = 1;
                transform.localScale = scale;
                transform.Translate(Vector2.right * Time.deltaTime * (-1) * data.Mspeed);
            }
            else
            {
                transform.Translate(Vector2.right * Time.deltaTime * data.Mspeed);
                Vector3 scale = transform.localScale;
                scale.x = -1;
                transform.localScale = scale;
            }

            if ((transform.position.y - findPlayer.transform.position.y) > 0)
            {
                transform.Translate(Vector2.up * Time.deltaTime * (-1) * data.Mspeed);
            }
            else
            {
                transform.Translate(Vector2.up * Time.deltaTime * (1f) * data.Mspeed);
            }
        }

    }

    /// <summary>
    /// Chases on both axes inside a 1-unit box and removes itself once it is within 0.03 of the
    /// player on each axis.
    /// </summary>
    void Enemy4()
    {
        if (Mathf.Abs(transform.position.x - findPlayer.transform.position.x) <= 0.03f)
        {
            if (Mathf.Abs(transform.position.y - findPlayer.transform.position.y) <= 0.03f)
            {
                // Destroy takes effect at the end of the frame, so the chase below still runs this
                // frame.
                Destroy(gameObject);
            }
        }

        if ((Mathf.Abs(transform.position.x - findPlayer.transform.position.x) <= 1))
        {
            if ((Mathf.Abs(transform.position.y - findPlayer.transform.position.y) <= 1))
            {
                if ((transform.position.x - findPlayer.transform.position.x) > 0)
                {
                    Vector3 scale = transform.localScale;
                    scale.x = 1;
                    transform.localScale = scale;
                    transform.Translate(Vector2.right * Time.deltaTime * (-1) * data.Mspeed);
                }
                else
                {
                    transform.Translate(Vector2.right * Time.deltaTime * data.Mspeed);
                    Vector3 scale = transform.localScale;
                    scale.x = -1;
                    transform.localScale = scale;
                }

                if ((transform.position.y - findPlayer.transform.position.y) > 0)
                {
                    transform.Translate(Vector2.up * Time.deltaTime * (-1) * data.Mspeed);
                }
                else
                {
                    transform.Translate(Vector2.up * Time.deltaTime * (1f) * data.Mspeed);
                }
            }
        }
    }

    /// <summary>
    /// Recomputes distanceX, which already holds the same value from Update.
    /// </summary>
    void TestMove()
    {
        distanceX = Mathf.Abs(transform.position.x - findPlayer.transform.position.x);

        if (distanceX <= 1)    //ระยะ trigger ให้หันหน้ามาทางผู้เล่น
        {
            if ((transform.position.x - findPlayer.transform.position.x) > 0) //if you attack the enemy back, the enemy will confront you
            {
                Vector3 scale = transform.localScale;
                scale.x = 1;
                transform.localScale = scale;
                transform.Translate(Vector2.right * Time.deltaTime * (-1) * data.Mspeed);
            }
            else
            {
                transform.Translate(Vector2.right * Time.deltaTime * data.Mspeed);
                Vector3 scale = transform.localScale;
                scale.x = -1;
                transform.localScale = scale;
            }

            // The vertical chase has no range check, so inside the horizontal range the enemy
            // closes in from any height.
            if ((transform.position.y - findPlayer.transform.position.y) > 0)
            {
                transform.Translate(Vector2.up * Time.deltaTime * (-1) * data.Mspeed);
            }
            else
            {
                transform.Translate(Vector2.up * Time.deltaTime * (1f) * data.Mspeed);
            }
        }
    }

    /// <summary>
    /// Turns the flags into exclusive Animator booleans: when both flags are true or both are
    /// false, neither parameter is set true.
    /// </summary>
    void playAnimation()
    {
        if (transform.name == "Enemy1" || transform.name == "Enemy1(Clone)")
        {
            anim.SetBool("Def", Def && (!Atk));
            anim.SetBool("Atk", (!Def) && Atk);
        }
    }
}

/*
 * Controls the player character. Update reads Space presses, drives Animator parameters and
 * sounds, probes for ground and walls, handles shooting and applies water and ladder effects;
 * FixedUpdate moves, climbs and jumps while control is unlocked and tracks whether the body is
 * rising or falling. The PlayerData in mydata is shared state: live and default stats, unlock
 * flags, the play state and the checkpoint. Damage arrives through trigger and collision
 * callbacks, then gotHit knocks back and Visible flashes while isVisible blocks further hits.
 * Death runs CheckDie, playerDie, DieStep and MovetoCheckPoint, which respawns at the checkpoint
 * with default stats.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Player : MonoBehaviour {
    #region used variables
    public bool isright=true;
    private bool checkMove;
    private Animator anim;
    public bool checkOnGround;
    public bool isSlideWall=true;
    private bool onGround=true;
    private bool jumpUp;
    private bool jumpDown;
    public bool checkGotHit1;
    private float delay=0.4f;
    private int flashes = 8;
    public bool die=false;
    public Transform objCheckGround1;
    public Transform objStandShotPoint;
    public Transform ObjCheckGroundLeft;
    public Transform ObjCheckGroundRight;
    public Transform MiddlePlayer;
    private bool checkShot;
    private bool checkShotAir;
    public bool checkJump;
    public bool isSlideRight;
    private bool onWater;
    private bool inWater;
    /// <summary>
    /// While true, enemy, enemy bullet and thorn contacts deal no damage; a hit sets it and Visible
    /// clears it after the flash cycles.
    /// </summary>
    public bool isVisible = false;
    /// <summary>
    /// Holds the renderer colour from Start; Visible later overwrites it with red or white tints.
    /// </summary>
    public Color temp;
    private Rigidbody2D myrigidbody;
    private Renderer myrenderer;
    private int isJump2;
    public bool checkLadder;
    /// <summary>
    /// Seconds before DejumponLadder allows another ladder jump.
    /// </summary>
    public float deleyjumponLadder = 1f;
    public bool isjumponladder=true;
    public bool canclimb;
    public bool isJumponWall=true;
    /// <summary>
    /// Seconds before DejumpOnwall allows another wall jump.
    /// </summary>
    public float delayjumponwall=0.05f;
    private bool upperLadder;
    public PlayerData mydata;
    public CreateWeaponController weaponctrl;
    private Transform Ladder;
    public playerEffectData Effect;
    public Transform Marker;
    /// <summary>
    /// Shot cooldown: shooting is allowed only at or below 0, and playerShot counts it down.
    /// </summary>
    public float delayShot;
    /// <summary>
    /// Last horizontal input, also read by playerJump, which needs it non-zero for a wall jump, and
    /// by gotHit for stronger knockback.
    /// </summary>
    public float h;
    /// <summary>
    /// Ramps toward 1 while moving and scales the step size.
    /// </summary>
    public float accelelate = 0.7f;
    public GameObject[] Sound;
    #endregion
    /// <summary>
    /// Copies DefaultStat into playerStat before any Start runs, so every run begins from default
    /// stats.
    /// </summary>
    private void Awake() {
        mydata.SetStat(mydata.DefaultStat,mydata.playerStat);
    }
    void Start () {
        anim = transform.GetComponent<Animator>();
        temp = GetComponent<Renderer>().material.color;
        myrigidbody = GetComponent<Rigidbody2D>();
        myrenderer = GetComponent<Renderer>();
        // The spawn position is the first checkpoint.
        mydata.CheckpointPlayer = transform.position;
    }
    void Update () {
        if (mydata.State != PlayerData.statePlayer.Die) {
            // Presses and releases are read every rendered frame, since a frame may run no physics
            // step.
            if (Input.GetKeyDown(KeyCode.Space))
            {
                isSpaceDown = true;
            }
            if (Input.GetKeyUp(KeyCode.Space))
            {
                isSpaceDown = false;
            }
            playAnimation();
            groundCheck();
            playerShot();
            Status();
        }
        // Visible runs even while dead, so the flash and invulnerability still finish.
        Visible();
	}
    private void FixedUpdate() {
        if (mydata.State != PlayerData.statePlayer.Die) {
            // checkJumpUpOrDown still runs while control is locked, so rise and fall tracking
            // continues.
            if (mydata.PlayerUnlock.control == true) {
                playerMove();
                playerJump();
            }
            checkJumpUpOrDown();
        }
    }
    /// <summary>
    /// One second after the Die state begins, restores play, control and position, and copies
    /// DefaultStat back into playerStat, refilling HP.
    /// </summary>
    IEnumerator MovetoCheckPoint() {
        yield return new WaitForSeconds(1f);
        die = false;
        mydata.State = PlayerData.statePlayer.playing;
        mydata.PlayerUnlock.control = true;
        transform.position = mydata.CheckpointPlayer;
        mydata.SetStat(mydata.playerStat, mydata.DefaultStat);
        anim.Play("Idle");
    }
    IEnumerator DieStep() {
        // The Die state, which stops input handling in Update and FixedUpdate, starts only after
        // 0.5 s, so respawn comes about 1.5 s after death; control is already locked by playerDie.
        yield return new WaitForSeconds(0.5f);
        mydata.State = PlayerData.statePlayer.Die;
        StartCoroutine("MovetoCheckPoint");
    }
    void playerDie() {
        mydata.PlayerUnlock.control = false;
        StartCoroutine(DieStep());
    }
    void moveLeftRigh() {
        // Horizontal input counts when not shooting and not on a ladder, or on a ladder while
        // grounded, which also leaves the ladder; otherwise h is 0.
        if ((!checkShot && !checkLadder) ||(checkLadder && checkOnGround)) {
            h = Input.GetAxis("Horizontal");
            checkLadder = false;
        }else {
            h = 0;
        }
        if (h != 0) {
            // Example: with SpeedAccelelate 3 and a 0.02 s fixed step, accelelate grows 0.06 per
            // step and reaches 1 after about 17 steps from rest; in the air it is 1 at once.
            accelelate += Time.deltaTime * mydata.playerStat.SpeedAccelelate;
            if (accelelate>1 || !checkOnGround) {
                accelelate = 1;
            }
            checkMove = true;
            // Moves by position, not velocity: at full speed with MoveSpeed 3 and h 1 that is
            // 0.069 units per fixed step.
            transform.position += new Vector3(0.023f * mydata.playerStat.MoveSpeed * accelelate * h, 0, 0);
            if (h > 0) {
                turnright();
            }else
            {
                turnleft();
            }
        }else {
            checkMove = false;
            accelelate = 0;
        }
        
    }
    void Sliding(){
        // Wall slide needs the right-hand probe touching ground, the body airborne and the shot
        // cooldown over; then the player must hold A while facing left with the hit object to the
        // left, or D while facing right with it to the right.
        if (isSlideRight && !checkOnGround && delayShot <=0) {
            if (Input.GetKey(KeyCode.A) && isright == false &&  OtherRightObj.position.x < transform.position.x || Input.GetKey(KeyCode.D) && isright == true && OtherRightObj.position.x > transform.position.x) {
                Vector3 myVelocity = myrigidbody.velocity;
                isSlideWall = true;
                // Only a fall is slowed: each fixed step divides downward velocity by 1.5, so -3
                // becomes -2, then about -1.33, and sideways drift stops.
                if (myVelocity.y <0) {
                    myVelocity.y /= 1.5f;
                    myVelocity.x = 0;
                    myrigidbody.velocity = myVelocity;
                }
            }else {
                isSlideWall = false;
            }
            
        }else {
            isSlideWall = false;
        }
    }
	void playerMove () {
        // climbing runs before moveLeftRigh, so it sees checkLadder before grounded input can
        // clear it.
        climbing();
        moveLeftRigh();
        Sliding();
    }
    void turnleft() {
            // Only the sign of scale.x changes, so calling it again keeps the same facing.
            transform.localScale = new Vector3(-Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
            isright = false;
    }
    void turnright() {
            transform.localScale = new Vector3(Mathf.Abs(transform.localScale.x), transform.localScale.y, transform.localScale.z);
            isright = true;
    }
    void setsound(int j) {
        // Switches only when the wanted sound is inactive, so the active one isn't restarted each
        // frame while the state holds.
        if (!Sound[j].activeSelf) {
            for (int i=0;i< Sound.Length;i++) {
                Sound[i].SetActive(false);
            }
            Sound[j].SetActive(true);

        }
    }
    void playAnimation () {
        // Sound 0 plays in Idle, 1 in JumpUp, and 2 when JumpDown is still playing after landing.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("Idle")) {
            setsound(0);
        }
        else if (anim.GetCurrentAnimatorStateInfo(0).IsName("JumpUp")) {
            setsound(1);
        }
        else if (anim.GetCurrentAnimatorStateInfo(0).IsName("JumpDown") && checkOnGround) {
            setsound(2);
        }
        anim.SetBool("Idle", !checkMove && checkOnGround && !checkShot && !checkGotHit1);
        // The checkShot term is true either way, so Run depends only on moving, grounded and not
        // hit.
        anim.SetBool("Run", checkMove && checkOnGround && (checkShot || !checkShot) && !checkGotHit1);
        anim.SetBool("Slide", isSlideRight && isSlideWall && !checkOnGround && !checkShotAir);
        anim.SetBool("JumpUp", !checkOnGround && !checkGotHit1);
        anim.SetBool("JumpDown", !checkOnGround && !checkGotHit1 && !jumpUp && jumpDown);
        anim.SetBool("OnWater", onWater);
        anim.SetBool("BookAtk1", checkOnGround && checkShot );
        anim.SetBool("BookAtkAir", checkShotAir);
        anim.SetBool("GotHit1", checkGotHit1);
        anim.SetBool("Ladder", checkLadder);
        anim.SetBool("Die", die);
    }
    void groundCheck () {
        // All three probes are linecasts against the ground layer only; the side casts record the
        // touched transforms, or null when nothing is hit.
        checkOnGround = Physics2D.Linecast(transform.position, objCheckGround1.position, 1 << LayerMask.NameToLayer("ground"));
        bool isSlideRight = Physics2D.Linecast(MiddlePlayer.position, ObjCheckGroundRight.position, 1 << LayerMask.NameToLayer("ground"));
        OtherLeftObj = Physics2D.Linecast(MiddlePlayer.position, ObjCheckGroundLeft.position, 1 << LayerMask.NameToLayer("ground")).transform;
        OtherRightObj = Physics2D.Linecast(MiddlePlayer.position, ObjCheckGroundRight.position, 1 << LayerMask.NameToLayer("ground")).transform;
        Debug.DrawLine(transform.position, objCheckGround1.position, Color.red);
        Debug.DrawLine(MiddlePlayer.position, ObjCheckGroundLeft.position, Color.red);
        Debug.DrawLine(MiddlePlayer.position, ObjCheckGroundRight.position,Color.red);
        // The local shadows the field, so its value is copied across here.
        this.isSlideRight = isSlideRight;
        
        // Grounded frames zero vertical velocity and clear jumpDown.
        if (checkOnGround) {
                myrigidbody.velocity = new Vector2(myrigidbody.velocity.x, myrigidbody.velocity.y * 0);
                jumpDown = false;
        }
    }
    public void DeselectLadder() {
        // Restores normal gravity after Status set it to 0 on the ladder.
        myrigidbody.gravityScale = 1;
    }
    bool isSpaceDown;
    void playerJump() {
        // isSpaceDown marks a fresh press, read in Update. A wall jump uses it up, so holding Space
        // can't chain wall jumps.
        if ((Input.GetKey(KeyCode.Space) && !checkGotHit1 && mydata.PlayerUnlock.Jump == true)) {
            // At most one jump per step, by priority: ladder, ground, then wall. Each sets
            // velocity directly instead of adding force.
            if (checkLadder && isjumponladder == true) {
                checkLadder = false;
                myrigidbody.velocity = new Vector2(0, mydata.playerStat.JumpForce);
                checkJump = true;
                isjumponladder = false;
                // Ladder jumps stay locked until DejumponLadder runs deleyjumponLadder seconds
                // later.
                Invoke("DejumponLadder", deleyjumponLadder);
            }
            else
            if (checkOnGround == true){
                checkJump = true;
                myrigidbody.velocity = new Vector2(0, mydata.playerStat.JumpForce);
            }
            else if (isSlideRight && isJumponWall == true  && h != 0 && isSpaceDown && delayShot <=0 && mydata.PlayerUnlock.climing==true) {
                isSpaceDown = false;
                checkJump = true;
                Invoke("DejumpOnwall", delayjumponwall);
                isJumponWall = false;
                isSlideWall = false;
                if (isright) {
                    // The wall jump pushes opposite the facing. JumpForce is an int, so
                    // JumpForce/10 is integer division: JumpForce 3 gives 0 sideways and 3 up, 50
                    // gives 5 and 50.
                    myrigidbody.velocity = new Vector2(-mydata.playerStat.JumpForce/10,mydata.playerStat.JumpForce);
                }else {
                    myrigidbody.velocity = new Vector2(mydata.playerStat.JumpForce/10, mydata.playerStat.JumpForce);
                }
            }

        }
        else {
            checkJump = false;
        }
    }
    /// <summary>
    /// Compares the height from seconds ago with now: higher now sets jumpUp, lower sets jumpDown
    /// and clears jumpUp, equal changes nothing.
    /// </summary>
    IEnumerator JumpDown(float height,float seconds) {
        yield return new WaitForSeconds(seconds);
        if (height < transform.position.y) {
            jumpUp = true;
        }else if (height > transform.position.y) {
            jumpUp = false;
            jumpDown = true;
        }
    }

    float height;
    void checkJumpUpOrDown() {
        height = transform.position.y;
        // One coroutine starts every fixed step, so with 0.02 s steps about five overlap; each
        // keeps its own height argument.
        StartCoroutine(JumpDown(height,0.1f));
    }
    /// <summary>
    /// Knockback gate: gotHit pushes only while it is 0, and gotHits resets it.
    /// </summary>
    int pushes = 0;
    int CalDamage() {
        return 3;
    }
    public Transform OtherRightObj;
    public Transform OtherLeftObj;
    void playerShot() {
        // The cooldown counts down only on frames when no shot is allowed, so a delaybullet of 0.5
        // blocks shots for about 0.5 s.
        if (delayShot <= 0 && mydata.PlayerUnlock.shot == true )
        {
            // A melee attack needs Z without S, and bulletnumber must index weaponbullet; airborne
            // it becomes the air attack, and endShot clears both flags 0.4 s later.
            if (Input.GetKeyDown(KeyCode.Z) && !checkGotHit1 && !Input.GetKey(KeyCode.S) && mydata.weaponbullet[mydata.bulletnumber].type == PlayerData.WeaponType.Melee) {
                checkShot = true;
                endShot();
                if (checkOnGround == false) {
                    checkShot = false;
                    checkShotAir = true;
                }
                delayShot = mydata.weaponbullet[mydata.bulletnumber].delaybullet;
            }
            // A ranged shot asks weaponctrl for a bullet at Marker using the first orb and the
            // facing; S is not checked here.
            if (Input.GetKeyDown(KeyCode.Z) && !checkGotHit1 && mydata.weaponbullet[mydata.bulletnumber].type == PlayerData.WeaponType.Range) {
                weaponctrl.CreateBullet(Marker, mydata.orbNumber[0], isright);
                delayShot = mydata.weaponbullet[mydata.bulletnumber].delaybullet;
            }
        }
        else {
            delayShot -= Time.deltaTime;
        }

    }
    IEnumerator Shot(float seconds) {
        yield return new WaitForSeconds(seconds);
        if (checkShot == true || checkShotAir == true)
        {
            checkShot = false;
            checkShotAir = false;
        }
    }
    void endShot() {
        StartCoroutine(Shot(0.4f));
    }
    public void DejumponLadder() {
        isjumponladder = true;
    }
    public void DejumpOnwall() {
        isJumponWall = true;
    }
    void Status() {
        // Later checks override earlier ones: normal gravity, then water at 0.4, then onWater
        // holding still with gravity -1 or 0, then the ladder with zero gravity and velocity held
        // at 0.
        if (onGround)
        {
            myrigidbody.gravityScale = 1;
        }
        if (inWater) {
            myrigidbody.gravityScale = 0.4f;
        }
        if (onWater) {
            myrigidbody.velocity = new Vector2(0, 0);
            if (inWater) {
                myrigidbody.gravityScale = -1;
            }else {
                myrigidbody.gravityScale = 0;
            }
        }
        if (checkLadder) {
            myrigidbody.gravityScale = 0;
            myrigidbody.velocity = new Vector2(0, 0);
            // On the ladder A and D only turn, since moveLeftRigh ignores input there off the
            // ground.
            if (Input.GetKeyDown(KeyCode.A)) {
                turnleft();
            }
            if (Input.GetKeyDown(KeyCode.D)) {
                turnright();
            }
        }
        // canclimb is set inside a ladder trigger, and Ladder points at the object carrying
        // stairController.
        if (canclimb) {
            stairController other = Ladder.GetComponent<stairController>();
            if (Input.GetKey(KeyCode.W)){
                // Climbing up is allowed while the upper stair collider is a trigger or the player
                // is below the ladder's position; each move snaps x to the ladder.
                if (other.UpperStair.isTrigger == true || transform.position.y < Ladder.transform.position.y) {
                    transform.Translate(Vector2.up * Time.deltaTime * mydata.playerStat.MoveSpeed);
                    transform.position = new Vector3(Ladder.transform.position.x, transform.position.y, transform.position.z);
                    checkLadder = true;
                }
            }
            else if(Input.GetKey(KeyCode.S) && !checkOnGround){
                transform.Translate(Vector2.up * Time.deltaTime * -mydata.playerStat.MoveSpeed);
                transform.position = new Vector3(Ladder.transform.position.x, transform.position.y, transform.position.z);
                checkLadder = true;
            }
            else if (Input.GetKey(KeyCode.S) && checkOnGround) {
                
                // Grounded, S descends only from above the ladder's position, and it calls
                // StairClimb.
                if(transform.position.y > Ladder.position.y)
                {
                    transform.Translate(Vector2.up * Time.deltaTime * -mydata.playerStat.MoveSpeed);
                    transform.position = new Vector3(Ladder.transform.position.x, transform.position.y, transform.position.z);
                    checkLadder = true;
                    other.StairClimb();
                }
            }

            if (checkOnGround) {
                onGround = true;
            }
        }
    }
    private void OnTriggerEnterStay(Collider2D other) {
        if (other.gameObject.tag == "Ladder") {
                canclimb = true;
                Ladder = other.transform;
            Debug.Log("in");
        }
        if (other.gameObject.tag == "UpperLadder") {
            canclimb = true;
            Ladder = other.transform.parent;
            Debug.Log("in");
        }
        
    }
    private void OnTriggerEnter2D(Collider2D other) {
        // Contacts count only in the playing state, so they are ignored while paused or dead.
        if (mydata.State == PlayerData.statePlayer.playing) {
            int damage = 1;
            // Water lowers gravity to 0.4 through Status.
            if (other.gameObject.tag == "Water") {
                onGround = false;
                inWater = true;
            }
            if (other.gameObject.tag == "Enemy" && isVisible == false)
            {
                Effect.Redfilter.gameObject.SetActive(true);
                checkGotHit1 = true;
                checkLadder = false;
                onGround = true;
                mydata.playerStat.HP -= 1;
                isVisible = true;
                gotHit(other.gameObject);
                // Resetting flashes to 0 starts the flash cycle in Visible.
                flashes = 0;
            }
            if (other.gameObject.tag == "EnemyBullet" && isVisible == false) {
                Effect.Redfilter.gameObject.SetActive(true);
                // The bullet's name carries damage: "2" deals 2, a value above 6 falls back to 1,
                // and a name that isn't an integer makes int.Parse throw.
                if (int.Parse(other.name) <= 6) {
                    damage = int.Parse(other.name);
                }
                mydata.playerStat.HP -= damage;
                checkLadder = false;
                onGround = true;
                checkGotHit1 = true;
                isVisible = true;
                gotHit(other.gameObject);
                flashes = 0;
            }
            if (other.gameObject.tag == "Ladder") {
                
                canclimb = true;
                Ladder = other.transform;
            }
            if (other.gameObject.tag == "UpperLadder") {
                canclimb = true;
                // For an UpperLadder trigger, its parent becomes Ladder.
                Ladder = other.transform.parent;
            }
            if (other.tag =="CheckPoint") {
                mydata.CheckpointPlayer = transform.position;
            }
            // Thorns set HP to 0 unless invulnerable, and CheckDie runs either way.
            if (other.gameObject.tag == "Thorn") {
                if (!isVisible) {
                    mydata.playerStat.HP = 0;
                    Effect.Redfilter.gameObject.SetActive(true);
                }
                CheckDie();
            }

            
        }
    }
    /// <summary>
    /// Starts the death sequence once HP is 0 or less.
    /// </summary>
    public void CheckDie() {
        if (mydata.playerStat.HP <= 0)
        {
            die = true;
            playerDie();
        }
    }
    public void climbing() {
        // Ladder stays set after leaving the trigger, so this keeps acting on the last ladder
        // touched.
        if (Ladder !=null) {
            stairController other = Ladder.GetComponent<stairController>();
            // While a ladder jump is cooling down, falling calls Stairwalk and rising calls
            // StairClimb.
            if (!isjumponladder && jumpDown) {
                other.Stairwalk();
            }
            if (!isjumponladder && jumpUp)
            {
                other.StairClimb();
            }
            // Pressing W outside any climb zone leaves the ladder and restores gravity.
            if(Input.GetKey(KeyCode.W) && !canclimb) {
                checkLadder = false;
                other.Stairwalk();
                DeselectLadder();
            }
            if (Input.GetKey(KeyCode.W) && checkLadder) {
                other.StairClimb();
            }
        }
    }
    private void OnTriggerExit2D(Collider2D other) {
        if (other.gameObject.tag == "Water") {
            onGround = true;
            onWater = false;
            inWater = false;
        }
        // Leaving the Ladder trigger ends climbing, but Ladder keeps its reference.
        if (other.gameObject.tag == "Ladder") {
            DeselectLadder();
            canclimb = false;
        }
    }
    private void OnCollisionEnter2D(Collision2D other) {
        if (mydata.State == PlayerData.statePlayer.playing) {
            // Same damage rules as the trigger callback, for solid contacts.
            if (other.gameObject.tag == "Enemy" && isVisible == false)
            {
                checkGotHit1 = true;
                Effect.Redfilter.gameObject.SetActive(true);
                mydata.playerStat.HP -= 1;
                checkLadder = false;
                onGround = true;
                isVisible = true;
                gotHit(other.gameObject);
                flashes = 0;
            }
            if (other.gameObject.tag == "Thorn") {
                if (!isVisible) {
                    mydata.playerStat.HP = 0;
                    Effect.Redfilter.gameObject.SetActive(true);
                }
                CheckDie();
            }
        }
        
    }
    /// <summary>
    /// Ends the hit state after the given seconds and rearms knockback.
    /// </summary>
    public IEnumerator gotHits(float seconds) {
        yield return new WaitForSeconds(seconds);
        checkGotHit1 = false;
        pushes = 0;
    }
    void gotHit(GameObject other) {
        CheckDie();
        // On a killing hit, playerDie has only just started DieStep, whose 0.5 s wait keeps the
        // state at playing, so the knockback below still applies.
        if (mydata.State != PlayerData.statePlayer.Die) {
            // A hit that kills leaves control off.
            mydata.PlayerUnlock.control = !die;
            // Knockback pushes away from the hitter: 30 sideways (50 while moving) and always 100
            // up. The pushes count allows one push until gotHits resets it 0.3 s later.
            int sideways = 30;
            if (h != 0) {
                sideways += 20;
            }
            // A hitter at or left of the player pushes to the right.
            if (other.transform.position.x <= transform.position.x) {
                if (pushes == 0) {
                    myrigidbody.velocity = Vector3.zero;
                    myrigidbody.AddForce(new Vector2(sideways, 100));
                    pushes++;
                }
            }
            else {
                if (pushes == 0) {
                    myrigidbody.velocity = Vector3.zero;
                    myrigidbody.AddForce(new Vector2(sideways * -1, 100));
                    pushes++;
                }
            }
            StartCoroutine(gotHits(0.3f));
        }
    }
    /// <summary>
    /// flashes counts flash cycles, and starting at 8 means no flash at load. Each cycle counts
    /// delay down from 0.4, tints red between 0.2 and 0.25, and resets at 0. Three cycles keep the
    /// hero invulnerable for about 1.2 s.
    /// </summary>
    void Visible(){
        // Once three cycles finish, each frame resets the colour to white and clears isVisible,
        // ending invulnerability.
        if (flashes < 3)
        {
            myrenderer.material.color = temp;
            delay -= Time.deltaTime;
            // In the tint window temp turns red, and the next frame's first colour assignment
            // paints it.
            if (delay >= 0.2f && delay <= 0.25f)
            {
                myrenderer.material.color -= temp;
                temp = Color.red;
                temp.a -= Time.deltaTime * 10;
            }
            else if (delay <= 0)
            {
                myrenderer.material.color += temp;
                temp = Color.white;
                temp.a += Time.deltaTime * 40;
                delay = 0.4f;
                flashes += 1;
            }
        }
        else {
            myrenderer.material.color = Color.white;
            isVisible = false;
        }
    }
}

/*
 * Moves a spawned shot away from the player and removes it. A normal shot slides sideways at 3
 * units per second; a projectile gets one upward impulse pointing away from the player. It is
 * destroyed beyond 3.1 units from the player unless tagged Item, on touching an Enemy unless
 * tagged Item, and on touching Ground.
 */
using UnityEngine;

public class bullet : MonoBehaviour {
    public enum typeProjectile {
        normal,
        projectile,
    }
    public typeProjectile type;
    public Transform objPlayer;
    private int pushes;
    private bool isright = true;
	void Start () {
        // A leading slash makes Find search from the hierarchy root for an object named Player;
        // without one, normal shots stay still and the distance check never fires.
        objPlayer = transform.Find("/Player");
        if(objPlayer != null && objPlayer.position.x > transform.position.x)
        {
            transform.localScale = new Vector3(-transform.localScale.x,transform.localScale.y,transform.localScale.z);
        }
        if (objPlayer != null) {
            // isright is true when the player is to the left, so the shot travels away from the
            // player.
            if (objPlayer.position.x < transform.position.x) {
                isright = true;
            }else {
                isright = false;
            }
        }
    }
    private void Update() {
        if (type == typeProjectile.normal) {
            Normal();
        }else
        {
            Projectile();
        }

        if (objPlayer != null && Vector2.Distance(transform.position, objPlayer.position) > 3.1 && transform.gameObject.tag != "Item") {
            Destroy(gameObject);
        }
    }
    void Normal () {
        if (objPlayer != null) {
            if (isright) {
                transform.Translate(Vector2.right * Time.deltaTime * 3);
            }
            else {
                transform.Translate(-Vector2.right * Time.deltaTime * 3);
            }
        }
    }
    void Projectile () {
        if (objPlayer != null) {
            if (objPlayer.position.x < transform.position.x) {
                // pushes limits the impulse to the first frame. The sign of x points away from the
                // player.
                if (pushes == 0) {
                    GetComponent<Rigidbody2D>().AddForce(new Vector2(30, 100));
                    pushes++;
                }
            }
            else
            {
                if (pushes == 0) {
                    GetComponent<Rigidbody2D>().AddForce(new Vector2(-30, 100));
                    pushes++;
                }
            }
        }
            // When a player is found, the first frame has already pushed, so this fires only when
            // objPlayer is null, and always toward +x.
            if (pushes == 0) {
                GetComponent<Rigidbody2D>().AddForce(new Vector2(30, 100));
                pushes++;
            }
    }
    private void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.tag =="Enemy" && transform.tag != "Item") {
            Destroy(gameObject);
        }
        if (other.gameObject.tag == "Ground") {
            Destroy(gameObject);
        }
    }
    private void OnCollisionEnter2D(Collision2D other) {
        if (other.gameObject.tag == "Ground") {
            Destroy(gameObject);
        }
    }
}

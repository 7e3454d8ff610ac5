/*
 * Makes the object fall at Speed units per second once the player comes within range; drop is
 * never cleared, so it keeps falling after that.
 */
using UnityEngine;

public class IceAlwayDrop : MonoBehaviour {

    private GameObject player;
    public float Speed;
    private bool drop;
    public float Distance;
    /// <summary>
    /// Returns the squared distance, so Distance is a squared threshold: Distance 4 starts the drop
    /// within 2 units.
    /// </summary>
    public float FindDistance(Vector3 Me, Vector3 closest)
    {
        float closestDistanceSqr = Mathf.Infinity;
        Vector3 directionToTarget = Me - closest;
        float dSqrToTarget = directionToTarget.sqrMagnitude;
        if (dSqrToTarget < closestDistanceSqr)
        {
            closestDistanceSqr = dSqrToTarget;

            return Mathf.Abs(closestDistanceSqr);
        }
        return Mathf.Infinity;
    }
    void Start () {
        player = GameObject.FindWithTag("Player");
        // As an EnemyBullet its name "2" is parsed by Player as 2 damage.
        if (transform.tag == "EnemyBullet") {
            GetComponent<Collider2D>().isTrigger = true;
            transform.name = "2";
        }
    }
	
	void Update () {
        if (FindDistance(transform.position,player.transform.position) < Distance)
        {
            drop = true;
        }
        if (drop)
        {
            transform.Translate(Vector3.down * Time.deltaTime * Speed);
        }
    }
}

/*
 * Rolls sideways at Speed while spinning its child named GameObject, and takes the Damage string
 * as its own name at Start. Once its squared distance to the player is 0.2 or less, its collider
 * becomes a trigger, and touching the player then destroys it.
 */
using UnityEngine;
public class SnowBall : MonoBehaviour
{
    /// <summary>
    /// The result is the squared distance, because the Infinity comparison passes for any finite
    /// value. The 0.2 threshold in Update is therefore about 0.447 world units.
    /// </summary>
    public float FindDistance(Vector3 Me, Vector3 closest)
    {
        var distance = Mathf.Infinity;
        Vector3 diff = Me - closest;
        var curDistance = diff.sqrMagnitude;
        if (curDistance < distance)
        {
            distance = curDistance;
            return Mathf.Abs(distance);
        }
        return Mathf.Infinity;
    }
    public bool Left;
    public bool Right;
    public float Speed;
    public string Damage;
    // Use this for initialization
    void Start()
    {
        transform.name = Damage;
    }

    // Update is called once per frame
    void Update()
    {
        // The child turns at Speed times 50 degrees per second, for example 100 degrees per second
        // at Speed 2.
        transform.FindChild("GameObject").Rotate(0, 0, Speed * 50f * Time.deltaTime);
        if (Left)
        {
            transform.Translate(Vector3.left * Time.deltaTime * Speed);
        }
        if (Right)
        {
            transform.Translate(Vector3.right * Time.deltaTime * Speed);
        }
        if (FindDistance(GameObject.FindWithTag("Player").transform.position, transform.position) <= 0.2f)
        {
            transform.GetComponent<Collider2D>().isTrigger = true;
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.tag == "Player")
        {
            Destroy(this.gameObject);
        }
    }
}

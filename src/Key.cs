/*
 * When it touches the player, the key hides, becomes a child of the player, snaps to the player's
 * position and turns into a weightless trigger, so it is carried along. While carried, any object
 * with the same name that it touches or overlaps is destroyed after one second.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Key : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.transform.tag == "Player")
        {
            this.transform.GetComponent<Renderer>().enabled = false;
            transform.parent = other.transform;
            this.transform.position = other.transform.position;
            // As a trigger the key no longer pushes the player, and later contacts arrive through
            // OnTriggerEnter2D instead.
            transform.GetComponent<BoxCollider2D>().isTrigger = true;
            transform.GetComponent<Rigidbody2D>().gravityScale = 0;

        }
        // The parent check means only a key that is being carried removes objects with its own
        // name.
        if (other.transform.name == this.transform.name && this.transform.parent == GameObject.FindGameObjectWithTag("Player").transform)
        {

            Destroy(other.gameObject, 1f);
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == this.transform.name && this.transform.parent == GameObject.FindGameObjectWithTag("Player").transform)
        {

            Destroy(other.gameObject, 1f);
        }
    }
}

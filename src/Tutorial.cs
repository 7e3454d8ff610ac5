/*
 * Shows pic's renderer while the player is inside this trigger and hides it when the player
 * leaves.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour
{

    public GameObject pic;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
    /// <summary>
    /// Only pic's own Renderer is toggled; renderers on its children are left unchanged.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            pic.GetComponent<Renderer>().enabled = true;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            pic.GetComponent<Renderer>().enabled = false;
        }
    }
}

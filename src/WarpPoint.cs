/*
 * When the player enters the trigger, it is teleported to whichever of GO or Back is not at this
 * object's position, offset 0.3 along x.
 */
using UnityEngine;

public class WarpPoint : MonoBehaviour
{
    public Transform GO;
    public Transform Back;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {

            Vector3 ans = Vector3.zero;
            ans.x = 0.3f;
            // Comparing positions lets one component serve both ends of a pair, because the end
            // that sits here is skipped. If both ends differ from this position, Back wins, since
            // it is applied second.
            if (GO.transform.position != transform.position)
            {
                other.transform.position = GO.transform.position + ans;
            }
            if (Back.transform.position != transform.position)
            {
                other.transform.position = Back.transform.position + ans;

            }
        }
    }
}

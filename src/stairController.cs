using UnityEngine;

/// <summary>
/// Makes the upper stair solid when the player is above it and passable when below, so it can be
/// climbed from underneath.
/// </summary>
public class stairController : MonoBehaviour {

    public BoxCollider2D UpperStair;
    public Transform player;
    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(player.transform.position.y > UpperStair.transform.position.y)
        {
            // Holding off the solid state while S is held lets the player drop through from above.
            if (!Input.GetKey (KeyCode.S))
            {
                UpperStair.isTrigger = false;
            }
        }
        else
        {
            UpperStair.isTrigger = true;
        }
	}

    public void StairClimb()
    {
        UpperStair.isTrigger = true;
    }

    public void Stairwalk()
    {
        UpperStair.isTrigger = false;
    }
}

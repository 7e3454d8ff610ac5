using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Moves 1 unit per second along its own positive x axis, the mirror of bulletGoForwardEnemy1.
/// </summary>
public class bulletGoForwardEnemy2 : MonoBehaviour {
	public Transform obj;
	public bool goRight;
	public bool goLeft;
	
	// Use this for initialization
	void Start () {

	}

    // Update is called once per frame
    void Update () {
		transform.Translate(Vector2.right * Time.deltaTime);
	}

	void OnTriggerEnter2D(Collider2D other) 
	{
		// Removed only on touching "Ground"; hitting anything else leaves it flying.
		if(other.gameObject.tag == "Ground")
		{
			Destroy(gameObject);
		}
	}
}

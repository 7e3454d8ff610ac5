/*
 * Flips the object's x scale when the player is to its right, then schedules its own destruction
 * CountDown seconds after it starts.
 */
using UnityEngine;

public class BookDisappear : MonoBehaviour {
    public float CountDown;
	void Start () {
        Vector3 scale = transform.localScale;
        Transform objPlayer = transform.Find("/Player");
        if (objPlayer.position.x > transform.position.x)
        {
            scale.x *= -1;
            transform.localScale = scale;
        }
        Destroy(gameObject, CountDown);
    }
    private void OnTriggerEnter2D(Collider2D other) {
        
    }

}

/*
 * Destroys the parent object: a SnowBreak parent DelayCOunt seconds after objCheckGround1 touches
 * it, and a SnowBrick parent at once when a Shuriken touches it.
 */
using UnityEngine;

public class IceDestroy : MonoBehaviour {

    public float DelayCOunt;
    private bool Delay;
    void Start () {
		
	}
	
	void Update () {
        if (Delay) {
            DelayCOunt -= Time.deltaTime;
        }
        if (DelayCOunt <= 0) {
            Destroy(transform.parent.gameObject);
        }
    }
    private void OnTriggerEnter2D(Collider2D other) {
        if (other.name == "objCheckGround1" && transform.parent.name =="SnowBreak") {
            Delay = true;
        }
        if (other.tag == "Shuriken" && transform.parent.name == "SnowBrick")
        {
            Destroy(transform.parent.gameObject);
        }
    }
}

/*
 * Spins the object about the axis chosen in jer by speed degrees every frame, so the rate follows
 * the frame rate, not time.
 */
using UnityEngine;

public class RotateY : MonoBehaviour {
    public enum Jingjer {
        x,
        y,
        z,
    }
    public Jingjer jer;
    public float speed;
	void Start () {
		
	}
	
	void Update () {
        if (jer == Jingjer.x)
        {
            transform.Rotate(speed, 0, 0);
        }
        if (jer == Jingjer.y)
        {
            transform.Rotate(0, speed, 0);
        }
        if (jer == Jingjer.z)
        {
            transform.Rotate(0, 0, speed);
        }
    }
}

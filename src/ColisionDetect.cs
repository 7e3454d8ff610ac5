/*
 * Each frame casts two probe lines against the ground layer and sets the MoveWhentouch component's
 * Left and Right flags, so its direction reverses when a probe touches ground.
 */
using UnityEngine;

public class ColisionDetect : MonoBehaviour {
    public Transform objCheckGround1;
    public Transform objCheckGround2;
    public Transform objCheckGround3;
    public Transform objCheckGround4;
    void Start () {
		
	}
	
	void Update () {
        bool firstRayHits = Physics2D.Linecast(objCheckGround3.position, objCheckGround1.position, 1 << LayerMask.NameToLayer("ground"));
        Debug.DrawLine(objCheckGround3.position, objCheckGround1.position, Color.red);
        bool secondRayHits = Physics2D.Linecast(objCheckGround4.position, objCheckGround2.position, 1 << LayerMask.NameToLayer("ground"));
        Debug.DrawLine(objCheckGround4.position, objCheckGround2.position, Color.red);
        // If both probes hit in the same frame, the second block runs last, so Left ends true and
        // Right false.
        if (firstRayHits) {
            transform.GetComponent<MoveWhentouch>().Left = false;
            transform.GetComponent<MoveWhentouch>().Right = true;
        }
        if (secondRayHits) {
            transform.GetComponent<MoveWhentouch>().Left = true;
            transform.GetComponent<MoveWhentouch>().Right = false;
        }
    }
}

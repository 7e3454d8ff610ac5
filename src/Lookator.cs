/*
 * Scales this object between 0.3 and 0.8 in steps of 0.05 per frame. It grows while
 * LookatorActive.isActive is set and shrinks otherwise. A click while the flag is active copies
 * races into the shared static Race and clears the flag.
 */
using UnityEngine;

public class Lookator : MonoBehaviour 
{
  public static int Race;
  public int races;
  float step=0.05f;

  void OnMouseDown()
  {
    if(LookatorActive.isActive)
    {
      Race = races;
      LookatorActive.isActive = false;
    }
  }
	// Use this for initialization
	void Start () 
  {
	
	}
	
	// Update is called once per frame
	void Update () 
  {
    if(!LookatorActive.isActive)
    {
      // The bound is checked before stepping, so the scale can overshoot by up to one step, for
      // example from 0.32 to 0.27.
      if(this.transform.localScale.x > 0.3f)
      {
        this.transform.localScale -= new Vector3(step,step,0);
      }
    }
    if(LookatorActive.isActive)
    {
      if(this.transform.localScale.x < 0.8f)
      {
        this.transform.localScale += new Vector3(step,step,0);
      }
    }
	}
}

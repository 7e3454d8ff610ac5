using UnityEngine;

/// <summary>
/// Toggle for the shared picker state; it closes itself 4 seconds after opening.
/// </summary>
public class LookatorActive : MonoBehaviour 
{
  public static bool isActive = false;
  float timmer = 4;




  void OnMouseDown()
  {
    if(!isActive)
    {
      isActive = true;
    }
    else if(isActive)
    {
      isActive = false;
    }
  }
	// Use this for initialization
	void Start () 
  {
	
	}
	
	// Update is called once per frame
	void Update () 
  {
    if(isActive)
    {
      timmer -=Time.deltaTime;
      if(timmer <= 0)
      {
        // The timer is only reset when it expires, so closing by click leaves the rest of it for
        // the next opening.
        timmer = 4;
        isActive = false;
      }
    }
	}
}

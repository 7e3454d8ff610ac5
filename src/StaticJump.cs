using UnityEngine;

/// <summary>
/// Jump button: JumpUi is true only in the frame the left button is pressed over the object named
/// "UiJump".
/// </summary>
public class StaticJump : MonoBehaviour 
{
	// Use this for initialization
  
  public static bool JumpUi;
	void Start () 
  {
	
	}
	
	// Update is called once per frame
	void Update () 
  {
    if(Input.GetKeyDown (KeyCode.Mouse0))
    {
      // A zero-direction 2D raycast acts as a point test at the mouse position.
      RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
      if(hit.transform != null)
      {
        if(hit.transform.name == "UiJump")
        {
          JumpUi = true ;
        }
      }
    }
    else
    JumpUi = false;
	}
}

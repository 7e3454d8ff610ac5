using UnityEngine;

/// <summary>
/// Attack button: AtkUi is set on click and stays true only while the left mouse button is held.
/// </summary>
public class StaticAttack : MonoBehaviour 
{
	// Use this for initialization

  public static bool AtkUi;
	void Start () 
  {
	
	}
	
	// Update is called once per frame
	void Update () 
  {
    if(!Input.GetKey(KeyCode.Mouse0))
    {
      AtkUi = false ;
    }
	}
  void OnMouseDown()
  {
    
      AtkUi = true ;
  }
}

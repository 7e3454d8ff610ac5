using UnityEngine;

/// <summary>
/// Returns to the first scene in the build list when Space is released.
/// </summary>
public class toStartScene : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	    
        if(Input.GetKeyUp(KeyCode.Space))
        {
            Debug.Log("WTF");
            UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        }
	}
}

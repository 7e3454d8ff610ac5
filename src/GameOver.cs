/*
 * Shows a popup at screen center once the tagged player object no longer carries a Player
 * component, then lets a left click on one of two named objects load a scene. Start caches the
 * popup and player and hides the popup. Update checks for the missing component and casts a ray
 * from the mouse every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class GameOver : MonoBehaviour
{
    private GameObject popup;
    private GameObject player;
    void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {
        popup = GameObject.Find("Popup");
        player = GameObject.FindGameObjectWithTag("Player");
        // A z of 0.5 places the world point half a unit in front of the main camera, so the popup
        // lands at screen center just ahead of it.
        Vector3 screenCenterPos = new Vector3(Screen.width / 2, Screen.height / 2, 0.5f);
        popup.transform.position = Camera.main.ScreenToWorldPoint(screenCenterPos);
        popup.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Once shown, the popup stays active, because nothing here hides it again.
        if (player.gameObject.GetComponent<Player>() == null)
        {
            popup.SetActive(true);
        }
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        // Physics.Raycast only hits 3D colliders, so the two named buttons need 3D colliders
        // within 100 units of the camera.
        if (Physics.Raycast(ray, out hit, 100))
        {
            if (popup.gameObject.activeSelf && Input.GetMouseButtonDown(0))
            {
                if (hit.transform.name == "BacktoSave")
                {
                    Application.LoadLevel("TutorialScene");
                }
                else if (hit.transform.name == "BacktoSelect")
                {
                    Application.LoadLevel("SelectScene");
                }
            }
        }
    }
}

/*
 * At Start, fills MaxMap slot objects named "0", "1" and upward with spawned prefabs parented to
 * each slot. Map[0] goes to slots before a randomly chosen current index, Map[2] to that index and
 * Map[1] to the slots after it. Each copy is named by its index plus U, P or L.
 */
using UnityEngine;

public class UnlockMap : MonoBehaviour
{

    public GameObject[] Map;
    public int MaxMap;
    public int currentMap;
    private int unlockMap;
    private GameObject Search;

    // Use this for initialization
    void Start()
    {
        // The integer Random.Range excludes its upper bound, so the result is 0 to 8. If MaxMap is
        // 8 or less, the current index can fall outside the slots, and no P slot is made.
        currentMap = Random.Range(0, 9);
        for (int i = 0; i < MaxMap; i++)
        {
            string num = i.ToString();

            Search = GameObject.Find(num);
            // For example, current index 3 and MaxMap 5 give 0U, 1U, 2U, 3P and 4L.
            if (i < currentMap)
            {
                GameObject p = Instantiate(Map[0], Search.transform.position, Quaternion.identity);
                p.transform.parent = Search.transform;
                p.transform.name = i + "U";
            }
            else if (i == currentMap)
            {
                GameObject p = Instantiate(Map[2], Search.transform.position, Quaternion.identity);
                p.transform.parent = Search.transform;
                p.transform.name = i + "P";

            }
            else
            {
                GameObject p = Instantiate(Map[1], Search.transform.position, Quaternion.identity);
                p.transform.parent = Search.transform;
                p.transform.name = i + "L";

            }
            
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}

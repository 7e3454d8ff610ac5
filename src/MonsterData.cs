using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Per-monster tuning read by ActionMonster and DamageReciver.
/// </summary>
public class MonsterData : MonoBehaviour {
	public GameObject[] objBullet;
	public float Mspeed;
	/// <summary>
	/// Cooldown or phase length in seconds, depending on the behaviour.
	/// </summary>
	public float timmer;
	public int hp = 2;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	
}

/*
 * Applies bullet hits to the hp in the MonsterData on the same object and destroys the object once
 * hp is zero or below. Damage is read from the bullet's name, which ActionMonster sets to its
 * caldmg value.
 */
using UnityEngine;
using UnityEngine.UI;
public class DamageReciver : MonoBehaviour {
	GameObject findPlayer;
	ActionMonster getFromAction;
	MonsterData data;
	int pushes;
	// Use this for initialization
	void Start () {
		data = GetComponent<MonsterData>();
        getFromAction = GetComponent<ActionMonster>();
        findPlayer = GameObject.FindWithTag("Player");
    }

    // Update is called once per frame
    void Update () {
		if(data.hp <= 0){
			Destroy(gameObject);
		}
	}

void OnTriggerEnter2D(Collider2D other) {
		if (other.tag == "Bullet")
		{
			data.hp -= caldmg(other.name);
		}
	}

 void OnCollisionEnter2D(Collision2D other) {
		if(other.transform.tag == "Bullet"){
			data.hp -= caldmg(other.transform.name);
		}		
	}
	int caldmg(string name)
    {
		// int.Parse throws when a Bullet-tagged object's name is not a plain integer, so bullets
		// must keep the name set at spawn.
		return int.Parse(name);
    }
	void rebound()
	{
		if (findPlayer.transform.position.x < transform.position.x)
		{
			
			if (pushes == 0)
			{
				transform.Translate(5 * Time.deltaTime, 0, 0);
				pushes++;
			}
		}
		else if (findPlayer.transform.position.x > transform.position.x)
			if (pushes == 0)
			{
				transform.Translate(-5 * Time.deltaTime, 0, 0);
				pushes++;
			}
		pushes = 0;
	}
}

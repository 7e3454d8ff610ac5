using UnityEngine;

/// <summary>
/// Fires the player's ranged weapon: a copy of the shot prefab at the marker, named with the
/// player's Atk, which DamageReciver reads as the damage. The shot's bullet script turns it by its
/// side of the player.
/// </summary>
public class CreateWeaponController : MonoBehaviour {
    PlayerData data;
    void Start () {
        data = GameObject.FindWithTag("Player").GetComponent<PlayerData>();
    }
    public void CreateBullet(Transform Marker, Transform bullet, bool isright) {
        Transform shot = Instantiate(bullet, Marker.position, Quaternion.identity);
        shot.name = data.playerStat.Atk.ToString();
    }
}

using UnityEngine;

/// <summary>
/// Fires the player's ranged weapon: a copy of the shot prefab at the marker, turned the way the
/// player faces and named with the player's Atk, which DamageReciver reads as the damage.
/// </summary>
public class CreateWeaponController : MonoBehaviour {
    PlayerData data;
    void Start () {
        data = GameObject.FindWithTag("Player").GetComponent<PlayerData>();
    }
    public void CreateBullet(Transform Marker, Transform bullet, bool isright) {
        Transform shot = Instantiate(bullet, Marker.position, Quaternion.identity);
        // Only the sign of the x scale changes, as Player turns itself.
        Vector3 scale = shot.localScale;
        scale.x = isright ? Mathf.Abs(scale.x) : -Mathf.Abs(scale.x);
        shot.localScale = scale;
        shot.name = data.playerStat.Atk.ToString();
    }
}

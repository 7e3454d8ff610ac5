/*
 * Holds the state that Player reads and writes: the live and default stat sets, the weapon list
 * selected by bulletnumber, the unlock flags, the play state and the last checkpoint.
 */
using UnityEngine;

public class PlayerData : MonoBehaviour {
    public enum WeaponType
    {
        Range,
        Melee,
    }
    public enum statePlayer {
        playing,
        pause,
        Die,
    }
    [System.Serializable]
    public class Weapon
    {
        public string NameWeapon;
        public string Description;
        public Transform prefabbullet;
        public float delaybullet;
        public float atkweapon;
        public WeaponType type;
    }
    [System.Serializable]
    public class Unlock {
        /// <summary>
        /// All four flags start false unless set in the inspector; Player needs control to move,
        /// and Jump, shot and climing gate those actions.
        /// </summary>
        public bool Jump = false;
        public bool shot = false;
        public bool control;
        public bool climing = false;
    }
    [System.Serializable]
    public class Stat {
        public int HP = 6;
        public float MoveSpeed = 3;
        public float SpeedAccelelate = 3;
        public int Atk = 3;
        public int JumpForce = 3;
    }
    
    /// <summary>
    /// Damage lowers playerStat; DefaultStat is copied into it on Awake and on respawn.
    /// </summary>
    public Stat playerStat;
    public Stat DefaultStat;
    public Weapon[] weaponbullet;
    public int bulletnumber;
    public Transform[] orbNumber;
    public Unlock PlayerUnlock;
    public statePlayer State;
    public Vector3 CheckpointPlayer;
    /// <summary>
    /// Copies every field of source into target, so the target comes first.
    /// </summary>
    public void SetStat(Stat target, Stat source) {
        target.Atk = source.Atk;
        target.HP = source.HP;
        target.JumpForce = source.JumpForce;
        target.MoveSpeed = source.MoveSpeed;
        target.SpeedAccelelate = source.SpeedAccelelate;
    }
}

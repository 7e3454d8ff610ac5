using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part for one small level: builds the objects a scene would hold, wires them
/// as the inspector would, and runs frames with scripted keys.
/// </summary>
public static class Program
{
    /// <summary>A solid box on layer "ground", tagged "Ground", of the given size.</summary>
    public static GameObject BuildGround(Vector3 position, Vector3 size)
    {
        var ground = new GameObject("Ground") { tag = "Ground", layer = LayerMask.NameToLayer("ground") };
        ground.transform.position = position;
        ground.transform.localScale = size;
        ground.AddComponent<BoxCollider2D>();
        return ground;
    }

    /// <summary>The player as a scene holds it: built inactive, wired, then activated, so Awake
    /// finds its PlayerData filled in.</summary>
    public static GameObject BuildPlayer(Vector3 position)
    {
        var player = new GameObject("Player") { tag = "Player" };
        player.SetActive(false);
        player.transform.position = position;
        var data = player.AddComponent<PlayerData>();
        data.playerStat = new PlayerData.Stat { JumpForce = 5 };
        data.DefaultStat = new PlayerData.Stat();
        data.PlayerUnlock = new PlayerData.Unlock { Jump = true, shot = true, control = true };
        data.weaponbullet = new[] { new PlayerData.Weapon { NameWeapon = "Orb", type = PlayerData.WeaponType.Range, delaybullet = 0.5f } };
        var orb = new GameObject("Orb") { tag = "Bullet" };
        orb.AddComponent<bullet>();
        Box(orb, 0.2f, 0.2f, true);
        Engine.Prefab(orb);
        data.orbNumber = new[] { orb.transform };

        var me = player.AddComponent<Player>();
        me.mydata = data;
        me.weaponctrl = player.AddComponent<CreateWeaponController>();
        player.AddComponent<Animator>().Play("Idle");
        player.AddComponent<Renderer>();
        player.AddComponent<Rigidbody2D>();
        Box(player, 0.5f, 1, false);
        Transform Child(string name, float x, float y)
        {
            var child = new GameObject(name);
            child.transform.parent = player.transform;
            child.transform.localPosition = new Vector3(x, y, 0);
            return child.transform;
        }
        me.objCheckGround1 = Child("objCheckGround1", 0, -0.55f);
        Box(me.objCheckGround1.gameObject, 0.3f, 0.1f, true);
        me.MiddlePlayer = Child("MiddlePlayer", 0, 0);
        me.ObjCheckGroundLeft = Child("ObjCheckGroundLeft", -0.35f, 0);
        me.ObjCheckGroundRight = Child("ObjCheckGroundRight", 0.35f, 0);
        me.Marker = Child("Marker", 0.4f, 0.1f);
        // Each sound object plays when it is switched on, so all start off.
        me.Sound = new[] { Child("StepSound", 0, 0).gameObject, Child("JumpSound", 0, 0).gameObject, Child("LandSound", 0, 0).gameObject };
        foreach (var sound in me.Sound) sound.SetActive(false);

        var filter = new GameObject("redfilter");
        filter.SetActive(false);
        filter.AddComponent<redfilter>().myrenderer = filter.AddComponent<Image>();
        me.Effect = player.AddComponent<playerEffectData>();
        me.Effect.Redfilter = filter.transform;
        player.SetActive(true);
        return player;
    }

    /// <summary>A box collider of the given size on go.</summary>
    public static BoxCollider2D Box(GameObject go, float width, float height, bool trigger)
    {
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return box;
    }

    /// <summary>An object with that name and tag at (x, y).</summary>
    public static GameObject Thing(string name, string tag, float x, float y)
    {
        var thing = new GameObject(name) { tag = tag };
        thing.transform.position = new Vector3(x, y, 0);
        return thing;
    }

    public static void Main()
    {
        Thing("Main Camera", "MainCamera", 5, 2).AddComponent<Camera>();
        BuildGround(new Vector3(12, -0.5f, 0), new Vector3(40, 1, 1));
        var player = BuildPlayer(new Vector3(0, 0.5f, 0));
        var data = player.GetComponent<PlayerData>();
        Box(Thing("CheckPoint", "CheckPoint", 2, 0.5f), 0.5f, 1, true);
        var ice = Thing("IceSketch", "Untagged", 3.5f, 0.3f);
        Box(ice, 0.4f, 0.4f, true);
        ice.AddComponent<Renderer>();
        var sketch = ice.AddComponent<IceSketch>();
        sketch.Speed = 2;
        sketch.CountDelay = 2;

        var shot = Thing("EnemyShot", "EnemyBullet", 0, 0);
        shot.AddComponent<bulletGoForwardEnemy2>();
        Box(shot, 0.2f, 0.2f, true);
        Engine.Prefab(shot);
        var turret = Thing("EnemyWall", "Enemy", 7, 0.5f);
        var monster = turret.AddComponent<MonsterData>();
        monster.objBullet = new[] { shot };
        monster.timmer = 1;
        monster.hp = 6;
        turret.AddComponent<ActionMonster>();
        turret.AddComponent<DamageReciver>();
        turret.AddComponent<Rigidbody2D>();
        Box(turret, 0.6f, 1, false);
        Box(Thing("Thorn", "Thorn", 11, 0.25f), 1, 0.5f, true);

        // Walk right over the checkpoint and the pick-up, stop to shoot the turret until it is
        // gone, walk on with a jump into the thorn, then wait for the respawn.
        bool died = false;
        for (int frame = 1; frame <= 300; frame++)
        {
            float x = player.transform.position.x;
            bool shooting = turret != null && x >= 4.5f;
            died |= data.State == PlayerData.statePlayer.Die;
            Input.SetKey(KeyCode.D, !shooting && !died);
            Input.SetKey(KeyCode.Z, shooting && frame % 30 == 0);
            Input.SetKey(KeyCode.Space, turret == null && x > 6 && x < 6.5f);
            Engine.Frame();
            if (frame % 25 == 0)
            {
                var p = player.transform.position;
                Debug.Log($"t={frame * Time.deltaTime:0.00}s player=({p.x:0.00}, {p.y:0.00}) HP={data.playerStat.HP} " +
                    $"MoveSpeed={data.playerStat.MoveSpeed} State={data.State} turret={(turret == null ? "gone" : monster.hp.ToString())}");
            }
        }
    }
}

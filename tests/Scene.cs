using UnityEngine;
using Xunit;

// The scene is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene holding the ground and the example's player.</summary>
public class Scene
{
    protected readonly GameObject player;
    protected readonly PlayerData data;
    protected readonly Player me;

    protected Scene()
    {
        Engine.Clear();
        Program.BuildGround(new Vector3(0, -0.5f, 0), new Vector3(40, 1, 1));
        player = Program.BuildPlayer(new Vector3(0, 0.5f, 0));
        data = player.GetComponent<PlayerData>();
        me = player.GetComponent<Player>();
        Engine.Run(0.1f);
    }

    protected Rigidbody2D Body => player.GetComponent<Rigidbody2D>();
    protected Animator Anim => player.GetComponent<Animator>();
    protected float X => player.transform.position.x;
    protected float Y => player.transform.position.y;

    protected static void Press(KeyCode key)
    {
        Input.SetKey(key, true);
        Engine.Frame();
        Input.SetKey(key, false);
    }

    /// <summary>A monster whose behaviour is chosen by its name, as ActionMonster reads it.</summary>
    protected static MonsterData Monster(string name, float x, float y, params GameObject[] shots)
    {
        var data = Thing(name, "Enemy", x, y).AddComponent<MonsterData>();
        data.objBullet = shots;
        data.Mspeed = 1;
        data.timmer = 1;
        data.gameObject.AddComponent<Animator>();
        data.gameObject.AddComponent<ActionMonster>();
        return data;
    }

    protected static GameObject Prefab(string name, string tag)
    {
        var prefab = Thing(name, tag, 0, 0);
        Engine.Prefab(prefab);
        return prefab;
    }

    protected static GameObject Thing(string name, string tag, float x, float y, float size = 0, bool trigger = true)
    {
        var thing = Program.Thing(name, tag, x, y);
        if (size > 0) Program.Box(thing, size, size, trigger);
        return thing;
    }
}

using UnityEngine;
using Xunit;

public class EnemyTests : Scene
{
    [Fact]
    public void BulletNamedThreeTakesThreeHpAndKillsAtZero()
    {
        var monster = Thing("Monster", "Enemy", 5, 0.5f, 1);
        var data = monster.AddComponent<MonsterData>();
        data.hp = 5;
        monster.AddComponent<DamageReciver>();
        monster.AddComponent<Rigidbody2D>().gravityScale = 0;
        Thing("3", "Bullet", 5, 0.5f, 0.2f);
        Engine.Frame();
        Assert.Equal(2, data.hp);
        Thing("3", "Bullet", 5, 0.5f, 0.2f);
        Engine.Frame();
        Assert.True(monster == null);
    }

    [Fact]
    public void Enemy5CloneHopsUnderThePlayerAndIsResetOnItsSpotUnderTheParent()
    {
        var nest = Thing("Nest", "Untagged", 0, -3);
        var prefab = Monster("Enemy5", 0, 0).gameObject;
        prefab.AddComponent<Rigidbody2D>().gravityScale = 0;
        Engine.Prefab(prefab);
        var enemy = Object.Instantiate(prefab, nest.transform.position, Quaternion.identity);
        enemy.transform.parent = nest.transform;
        Engine.Run(0.06f);
        Assert.True(enemy.transform.position.y > -3);
        Engine.Frame();
        Assert.Equal(nest.transform.position, enemy.transform.position);
    }

    [Fact]
    public void Enemy1ClonesAttackWithTheShotOfThePlayersSideThenDefend()
    {
        var prefab = Monster("Enemy1", 0, 0, Prefab("ShotLeft", "Left"), Prefab("ShotRight", "Right"));
        prefab.timmer = 3;
        Engine.Prefab(prefab.gameObject);
        var onLeft = Object.Instantiate(prefab.gameObject, new Vector3(-1, 0.5f, 0), Quaternion.identity);
        Object.Instantiate(prefab.gameObject, new Vector3(1, 0.5f, 0), Quaternion.identity);
        var anim = onLeft.GetComponent<Animator>();
        Engine.Run(0.1f);
        Assert.True(anim.GetBool("Atk") && !anim.GetBool("Def"));
        Engine.Run(1);
        Assert.Single(GameObject.FindGameObjectsWithTag("Right"));
        Assert.Single(GameObject.FindGameObjectsWithTag("Left"));
        Engine.Run(2);
        Assert.True(anim.GetBool("Def") && !anim.GetBool("Atk"));
    }
}

/*
 * Xunit facts for enemy and bullet behaviours, each building a small scene with the Scene helpers
 * Thing, Monster and Prefab, advancing time with Engine.Frame for one step or Engine.Run for a
 * span of seconds, then asserting hp, positions, velocities, tags and spawned objects. Every
 * assertion depends on the total time run before it, so changing a span or the order of Frame and
 * Run calls shifts the expected values. Removal of an object is asserted by comparing the
 * reference the fact holds with null.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : Scene
{
    [Fact]
    public void TriggerOrSolidBulletNamedThreeTakesThreeHpAndKillsAtZero()
    {
        var monster = Thing("Monster", "Enemy", 5, 0.5f, 1, false);
        var data = monster.AddComponent<MonsterData>();
        data.hp = 5;
        monster.AddComponent<DamageReciver>();
        monster.AddComponent<Rigidbody2D>().gravityScale = 0;
        Thing("3", "Bullet", 5, 0.5f, 0.2f);
        Engine.Frame();
        // 5 hp less the 3 in the bullet's name leaves 2; the second bullet passes false as Thing's
        // last argument, unlike the first, and its 3 more are expected to remove the monster.
        Assert.Equal(2, data.hp);
        Thing("3", "Bullet", 5, 0.5f, 0.2f, false);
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
        // The spot is 0.1 above the nest's y of -3, and the clone is put under the nest only after
        // Instantiate, so the reset is expected to land on this same world position.
        var spot = new Vector3(0, -2.9f, 0);
        var enemy = Object.Instantiate(prefab, spot, Quaternion.identity);
        enemy.transform.parent = nest.transform;
        Engine.Run(0.06f);
        Assert.True(enemy.transform.position.y > spot.y);
        Engine.Frame();
        Assert.Equal(spot, enemy.transform.position);
    }

    [Fact]
    public void Enemy1ClonesAttackWithTheShotOfThePlayersSideThenDefend()
    {
        var prefab = Monster("Enemy1", 0, 0, Prefab("ShotLeft", "Left"), Prefab("ShotRight", "Right"));
        // timmer is 3 and the three runs below total 3.1 seconds, so the Def check comes only
        // after that span has passed.
        prefab.timmer = 3;
        Engine.Prefab(prefab.gameObject);
        var onLeft = Object.Instantiate(prefab.gameObject, new Vector3(-1, 0.5f, 0), Quaternion.identity);
        Object.Instantiate(prefab.gameObject, new Vector3(1, 0.5f, 0), Quaternion.identity);
        var anim = onLeft.GetComponent<Animator>();
        Engine.Run(0.1f);
        Assert.True(anim.GetBool("Atk") && !anim.GetBool("Def"));
        Engine.Run(1);
        // One object per tag: the clones at x -1 and x 1 are each expected to have fired once, and
        // not the same prefab twice.
        Assert.Single(GameObject.FindGameObjectsWithTag("Right"));
        Assert.Single(GameObject.FindGameObjectsWithTag("Left"));
        Engine.Run(2);
        Assert.True(anim.GetBool("Def") && !anim.GetBool("Atk"));
    }

    [Fact]
    public void ChasersCloseInAndEachTakesItsOwnTurn()
    {
        var test = Monster("Test", 0.8f, 1.5f).transform;
        var two = Monster("Enemy2", -0.5f, -1).transform;
        var four = Monster("Enemy4", 0.3f, 0.8f).gameObject;
        var eight = Monster("Enemy8", 0.9f, 0.5f).gameObject.AddComponent<Rigidbody2D>();
        eight.gravityScale = 0;
        var ten = Monster("Enemy10", -0.9f, 2);
        ten.hp = 0;
        var buddy = Thing("Buddy", "Enemy", -0.9f, 2.3f).AddComponent<MonsterData>();
        var eleven = Monster("Enemy11", 0.9f, 3);
        eleven.hp = 5;
        Engine.Run(0.2f);
        Assert.True(test.position.x < 0.8f && test.position.y < 1.5f);
        Assert.True(two.position.x > -0.5f && two.position.y > -1);
        Assert.True(eleven.transform.position.x < 0.9f && eleven.tag == "Enemy");
        Assert.Equal(-100, eight.velocity.x, 3);
        // Buddy sits 0.3 above Enemy10, whose hp is 0; buddy keeps 3 after the first run and again
        // after ten.hp is zeroed a second time, so the effect on it is applied once.
        Assert.Equal(3, buddy.hp);
        ten.hp = 0;
        eleven.hp = 3;
        Engine.Run(0.2f);
        Assert.Equal(3, buddy.hp);
        Assert.True(eleven.tag == "Untagged" && eleven.gameObject.layer == 8);
        Assert.True(four == null);
        Engine.Run(1.9f);
        Assert.Equal(4, eleven.hp);
        Assert.Equal("Enemy", eleven.tag);
    }

    [Fact]
    public void HoppersJumpTowardOrAwayFromThePlayerInRange()
    {
        Rigidbody2D Hopper(string name, float x)
        {
            var body = Monster(name, x, 0.5f).gameObject.AddComponent<Rigidbody2D>();
            body.gravityScale = 0;
            return body;
        }
        var toward = Hopper("EnemyJump", 1);
        var away = Hopper("EnemyJumpAway", -1);
        var far = Hopper("EnemyJump", 2);
        // 0.04 seconds lets each hopper jump; the hoppers at x 1 and -1 get their jumps while the
        // one at x 2 keeps zero velocity, so the reach ends between 1 and 2 in x.
        Engine.Run(0.04f);
        Assert.Equal(new Vector2(-2, 2), toward.velocity);
        Assert.Equal(new Vector2(-1, 2), away.velocity);
        Assert.Equal(Vector2.zero, far.velocity);
    }

    [Fact]
    public void ShootersAimAndFireOnTheirOwnCycles()
    {
        var wall = Monster("EnemyWall", 0.8f, 0.5f, Prefab("WallShot", "W"));
        var seven = Monster("Enemy7", -0.8f, 0.5f, null, null, Prefab("IceShot", "I"));
        seven.timmer = 3;
        var twelve = Monster("Enemy12", 1, 2, Prefab("BackShot", "B"), null);
        var action = twelve.GetComponent<ActionMonster>();
        Transform Check(float dx, float dy)
        {
            var check = Thing("Check", "Untagged", 1 + dx, 2 + dy).transform;
            check.parent = twelve.transform;
            return check;
        }
        // The checks sit 0.3 and 0.5 right of Enemy12 at (1, 2), two of them 0.1 higher; the
        // 1-wide ground centred at x 2.2 has its left face at 1.7, so the nearest check starts 0.2
        // from it.
        action.objCheckGround3 = Check(0.3f, 0);
        action.objCheckGround1 = Check(0.5f, 0);
        action.objCheckGround4 = Check(0.3f, 0.1f);
        action.objCheckGround2 = Check(0.5f, 0.1f);
        Program.BuildGround(new Vector3(2.2f, 2, 0), new Vector3(1, 1, 1));
        Engine.Run(0.1f);
        Assert.Equal(180, wall.transform.rotation.eulerAngles.z, 3);
        Assert.Equal("2", GameObject.FindWithTag("W").name);
        Assert.Single(GameObject.FindGameObjectsWithTag("B"));
        Assert.True(twelve.transform.position.x > 1);
        Engine.Run(1.1f);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("W").Length);
        var ice = GameObject.FindWithTag("I").transform.position;
        Assert.True(Mathf.Abs(ice.x + 0.8f) <= 0.19f && Mathf.Abs(ice.y - 0.5f) <= 0.19f);
        Assert.True(twelve.transform.position.x >= 1.2f);
        Assert.True(GameObject.FindGameObjectsWithTag("B").Length > 1);
    }

    [Fact]
    public void Enemy6CallsItsFriendOnceAndEnemy9Patrols()
    {
        var friend = Prefab("BigFriend", "Friend");
        Monster("Enemy6", 0.5f, 0.5f).GetComponent<ActionMonster>().bigfriend = friend.transform;
        var patrol = Monster("Enemy9", 5, 5).transform;
        Engine.Run(2.9f);
        var friends = GameObject.FindGameObjectsWithTag("Friend");
        Assert.Single(friends);
        // 20.5 is Enemy6's x of 0.5 plus 20, and a single Friend after 2.9 seconds means the
        // friend is called only once.
        Assert.Equal(20.5f, friends[0].transform.position.x, 3);
        // From x 5, reaching 2.1 after 2.9 seconds is 2.9 units at 1 unit per second, checked to
        // one decimal.
        Assert.Equal(2.1f, patrol.position.x, 1);
        Engine.Run(1);
        Assert.True(patrol.position.x > 2.5f && patrol.localScale.x == -1);
        Engine.Run(4.2f);
        float x = patrol.position.x;
        Engine.Frame();
        Assert.True(patrol.position.x < x);
    }

    [Fact]
    public void BulletsFlyAwayFromThePlayerAndStopWhereTheyShould()
    {
        bullet Shot(string tag, float x, float y)
        {
            var shot = Thing("Shot", tag, x, y, 0.2f).AddComponent<bullet>();
            shot.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
            return shot;
        }
        var far = Shot("Untagged", 1, 1);
        var blocked = Shot("Untagged", -1, 3);
        var item = Shot("Item", -1, 2);
        Thing("Bat", "Enemy", -1.5f, 2.5f, 1.2f);
        var lob = Shot("Untagged", 0.5f, -2);
        lob.type = bullet.typeProjectile.projectile;
        Engine.Run(0.1f);
        // From x 1 to 1.3 in 0.1 seconds is 3 units per second along +x.
        Assert.Equal(1.3f, far.transform.position.x, 3);
        // Reading Thing's fifth argument as a box size, the Bat's 1.2 box at (-1.5, 2.5) spans x
        // -2.1 to -0.9 and y 1.9 to 3.1, covering both the untagged shot at (-1, 3) and the Item
        // shot at (-1, 2); only the untagged one is expected to go.
        Assert.True(blocked == null);
        Assert.False(item == null);
        Engine.Run(0.1f);
        Assert.Equal(new Vector2(0.6f, 2), lob.GetComponent<Rigidbody2D>().velocity);
        Engine.Run(0.5f);
        Assert.True(far == null);
    }

    [Fact]
    public void ForwardShotsFlyAlongTheirAxisUntilGround()
    {
        GameObject Shot(float x) {
            var shot = Thing("Shot", "Untagged", x, 3, 0.2f);
            shot.AddComponent<Rigidbody2D>().gravityScale = 0;
            return shot;
        }
        var back = Shot(-1).AddComponent<bulletGoForwardEnemy1>().transform;
        var ahead = Shot(1).AddComponent<bulletGoForwardEnemy2>();
        Thing("Wall", "Ground", 1.4f, 3, 0.5f, false);
        Engine.Run(0.1f);
        // 1 unit per second along -x: from -1 to -1.1 in 0.1 seconds.
        Assert.Equal(-1.1f, back.position.x, 3);
        // With the same reading of sizes, the wall's 0.5 box at x 1.4 starts at 1.15 and the
        // shot's 0.2 box at x 1 ends at 1.1, so the run closes a 0.05 gap.
        Assert.True(ahead == null);
    }
}

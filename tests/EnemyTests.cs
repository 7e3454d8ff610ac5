using UnityEngine;
using Xunit;

// The scene is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class EnemyTests
{
    public EnemyTests() => Engine.Clear();

    [Fact]
    public void BulletNamedThreeTakesThreeHpAndKillsAtZero()
    {
        new GameObject("Player") { tag = "Player" };
        var monster = new GameObject("Monster") { tag = "Enemy" };
        var data = monster.AddComponent<MonsterData>();
        data.hp = 5;
        monster.AddComponent<DamageReciver>();
        monster.AddComponent<BoxCollider2D>();
        monster.AddComponent<Rigidbody2D>().gravityScale = 0;
        GameObject Shot() {
            var shot = new GameObject("3") { tag = "Bullet" };
            shot.AddComponent<BoxCollider2D>().isTrigger = true;
            return shot;
        }
        Shot();
        Engine.Frame();
        Assert.Equal(2, data.hp);
        Shot();
        Engine.Frame();
        Engine.Frame();
        Assert.True(monster == null);
    }
}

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
}

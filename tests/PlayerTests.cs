using UnityEngine;
using Xunit;

public class PlayerTests : Scene
{
    [Fact]
    public void WalkAcceleratesAndTurns()
    {
        Input.SetKey(KeyCode.D, true);
        float x0 = X;
        Engine.Run(0.1f);
        float first = X - x0, x1 = X;
        Engine.Run(0.1f);
        Assert.True(first > 0 && X - x1 > first);
        Assert.True(player.transform.localScale.x > 0);
        Input.SetKey(KeyCode.D, false);
        Input.SetKey(KeyCode.A, true);
        float x2 = X;
        Engine.Run(0.2f);
        Assert.True(X < x2 && player.transform.localScale.x < 0);
        Assert.True(me.Marker.position.x < X);
    }

    [Fact]
    public void RangedShotFliesTheWayThePlayerFacesAfterItsCooldown()
    {
        data.playerStat.Atk = 7;
        Press(KeyCode.Z);
        var orb = GameObject.Find("7");
        Assert.Equal(me.Marker.position, orb.transform.position);
        Press(KeyCode.Z);
        Assert.Single(GameObject.FindGameObjectsWithTag("Bullet"));
        float x = orb.transform.position.x;
        Engine.Run(0.2f);
        Assert.True(orb.transform.position.x > x);

        Press(KeyCode.A);
        Engine.Run(0.5f);
        Press(KeyCode.Z);
        var left = GameObject.FindGameObjectsWithTag("Bullet")[1];
        x = left.transform.position.x;
        Engine.Run(0.2f);
        Assert.True(left.transform.position.x < x);
    }
}

/*
 * Xunit facts for level objects the player meets: speed and poison pickups, weather, falling ice,
 * breakable blocks, moving platforms, keys, gates, warps and decorations. Each fact places objects
 * with the Scene helpers, attaches the behaviour and sets its public fields, then moves the player
 * by setting its position or holding keys and advances time with Engine.Frame or Engine.Run. Most
 * expected values come from those fields combined with the time run, read back through
 * data.playerStat, data.PlayerUnlock, renderers and transforms.
 */
using UnityEngine;
using Xunit;

public class LevelTests : Scene
{
    /// <summary>
    /// Adds a Renderer so a fact can read back its enabled flag or material.
    /// </summary>
    GameObject Shown(string name, float x, float y, float size)
    {
        var thing = Thing(name, "Untagged", x, y, size);
        thing.AddComponent<Renderer>();
        return thing;
    }

    [Fact]
    public void IceSketchSpeedsUpOnceForItsTimeThenGoes()
    {
        var ice = Shown("Ice", 0, 0.5f, 0.4f);
        var sketch = ice.AddComponent<IceSketch>();
        sketch.Speed = 2;
        sketch.CountDelay = 1;
        Engine.Frame();
        // Speed 2 on top of the resting MoveSpeed of 3 gives 5; leaving and re-entering below
        // still leaves 5, so the boost is not stacked.
        Assert.Equal(5, data.playerStat.MoveSpeed);
        player.transform.position = new Vector3(3, 0.5f, 0);
        Engine.Frame();
        player.transform.position = new Vector3(0, 0.5f, 0);
        Engine.Frame();
        Assert.Equal(5, data.playerStat.MoveSpeed);
        Engine.Run(1);
        Assert.Equal(3, data.playerStat.MoveSpeed);
        Assert.True(ice == null);
    }

    [Fact]
    public void PoisonMushroomSlowsAndDrainsUntilItRunsOutAndKillsAtOneHp()
    {
        PoisonMushroom Mushroom()
        {
            var poison = Shown("Mushroom", 0, 0.5f, 0.4f).AddComponent<PoisonMushroom>();
            poison.player = player;
            poison.playerdata = data;
            poison.SpeedDrop = 1;
            poison.CountDelay = 1;
            poison.COuntHp = 0.5f;
            return poison;
        }
        var mushroom = Mushroom();
        Engine.Frame();
        // With SpeedDrop 1 the fact expects MoveSpeed 1 while poisoned, and 3 again once the
        // mushroom is gone after its 1-second CountDelay.
        Assert.Equal(1, data.playerStat.MoveSpeed);
        Engine.Run(1.3f);
        Assert.Equal(4, data.playerStat.HP);
        Assert.Equal(3, data.playerStat.MoveSpeed);
        Assert.True(mushroom == null);
        data.playerStat.HP = 1;
        Mushroom();
        // The second mushroom meets the player at HP 1, so a drain within 0.6 seconds, longer than
        // the 0.5 COuntHp, is expected to set me.die.
        Engine.Run(0.6f);
        Assert.True(me.die);
    }

    [Fact]
    public void StormDriftsDownLeftAndFreezesThePlayerForItsTime()
    {
        var storm = Shown("Storm", 1, 1.5f, 0.5f);
        var frost = storm.AddComponent<StromFrost>();
        frost.Speed = 1;
        frost.Times = 0.5f;
        Engine.Run(0.2f);
        // At Speed 1 the storm moves 0.2 left and 0.2 down in 0.2 seconds.
        Assert.Equal(new Vector3(0.8f, 1.3f, 0), storm.transform.position);
        Engine.Run(0.4f);
        Assert.False(data.PlayerUnlock.control);
        Assert.False(storm.GetComponent<Renderer>().enabled);
        // The freeze lasts Times, 0.5 seconds, after which control returns and checkGotHit1 is
        // off.
        Engine.Run(0.5f);
        Assert.True(data.PlayerUnlock.control && !me.checkGotHit1);
        Assert.True(storm == null);
    }

    [Fact]
    public void SnowBallRollsSpinningAndGoesWhenItReachesThePlayer()
    {
        var ball = Thing("SnowBall", "Untagged", 2, 0.5f, 0.4f, false);
        var spin = Thing("GameObject", "Untagged", 2, 0.5f).transform;
        spin.parent = ball.transform;
        var snow = ball.AddComponent<SnowBall>();
        snow.Left = true;
        snow.Speed = 2;
        snow.Damage = "1";
        Engine.Frame();
        Assert.Equal("1", ball.name);
        // One frame at Speed 2 moves the ball 0.04 left, from 2 to 1.96, and turns the child 2
        // degrees about z.
        Assert.Equal(1.96f, ball.transform.position.x, 3);
        Assert.Equal(2, spin.localEulerAngles.z, 3);
        Engine.Run(1);
        Assert.True(ball == null);
    }

    [Fact]
    public void IcicleFallsOnceThePlayerIsNearAndHurtsByTwo()
    {
        var ice = Thing("Icicle", "EnemyBullet", 2, 3, 0.3f, false);
        var drop = ice.AddComponent<IceAlwayDrop>();
        drop.Speed = 5;
        drop.Distance = 9;
        Engine.Run(0.1f);
        Assert.Equal(3, ice.transform.position.y);
        Assert.True(ice.name == "2" && ice.GetComponent<Collider2D>().isTrigger);
        player.transform.position = new Vector3(2, 0.5f, 0);
        Engine.Run(0.6f);
        // The player at x 2 is under the icicle; 0.6 seconds at Speed 5 allows up to 3 units of
        // fall, from y 3 past the player's y of 0.5.
        Assert.Equal(4, data.playerStat.HP);
        Assert.True(ice.transform.position.y < 0.5f);
    }

    [Fact]
    public void SnowBreakGoesAfterItsDelayUnderFootAndSnowBrickAtOnceToAShuriken()
    {
        GameObject Block(string name, float x)
        {
            var block = Thing(name, "Untagged", x, 0);
            var part = Thing("Ice", "Untagged", x, 0, 0.4f);
            part.transform.parent = block.transform;
            part.AddComponent<IceDestroy>().DelayCOunt = 0.5f;
            return block;
        }
        var snowBreak = Block("SnowBreak", 0);
        var brick = Block("SnowBrick", 5);
        // DelayCOunt 0.5 lies between the 0.4 and 0.6 seconds run, so SnowBreak, whose Ice child
        // is at the player's x of 0, survives the first check and not the second; SnowBrick at x 5
        // waits for the Shuriken.
        Engine.Run(0.4f);
        Assert.False(snowBreak == null);
        Engine.Run(0.2f);
        Assert.True(snowBreak == null);
        Assert.False(brick == null);
        Thing("Star", "Shuriken", 5, 0, 0.2f).AddComponent<Rigidbody2D>().gravityScale = 0;
        Engine.Frame();
        Assert.True(brick == null);
    }

    [Fact]
    public void PlatformWaitsForTheFeetOrStartsUnderSnowMoveAutoThenBouncesBetweenWalls()
    {
        var platform = Thing("Platform", "Untagged", 0, 3).transform;
        var sensor = Thing("Sensor", "Untagged", 0, 3, 0.5f);
        sensor.transform.parent = platform;
        Transform Check(float x)
        {
            var check = Thing("Check", "Untagged", x, 3).transform;
            check.parent = platform;
            return check;
        }
        var detect = sensor.AddComponent<ColisionDetect>();
        detect.objCheckGround3 = Check(-0.5f);
        detect.objCheckGround1 = Check(-0.7f);
        detect.objCheckGround4 = Check(0.5f);
        detect.objCheckGround2 = Check(0.7f);
        sensor.AddComponent<MoveWhentouch>().Speed = 1;
        // SnowMoveAuto moves within 0.2 seconds with no player on it, while the plain platform
        // stays at x 0 until the player stands at y 3.6.
        var auto = Thing("SnowMoveAuto", "Untagged", 0, 6).transform;
        var autoSensor = Thing("Sensor", "Untagged", 0, 6, 0.5f);
        autoSensor.transform.parent = auto;
        autoSensor.AddComponent<MoveWhentouch>().Speed = 1;
        // Walls 1 wide centred at x 2.5 and -2.5 put their inner faces at 2 and -2; the checks
        // ride 0.5 and 0.7 either side of the platform, so the right ones reach the wall with the
        // platform near x 1.3 to 1.5.
        Program.BuildGround(new Vector3(2.5f, 3, 0), new Vector3(1, 1, 1));
        Program.BuildGround(new Vector3(-2.5f, 3, 0), new Vector3(1, 1, 1));
        Engine.Run(0.2f);
        Assert.Equal(0, platform.position.x);
        Assert.True(auto.position.x > 0.1f);
        player.transform.position = new Vector3(0, 3.6f, 0);
        Engine.Run(1);
        Assert.True(platform.position.x > 0.9f);
        Engine.Run(1.5f);
        // Between the runs the platform has met the right wall and turned, so x falls below 0.2
        // and it then heads toward the left wall.
        Assert.True(platform.position.x < 0.2f);
        Engine.Run(2);
        Assert.True(platform.position.x > -1.2f);
    }

    [Fact]
    public void KeyRidesHiddenOnThePlayerAndOpensTheDoorOfItsName()
    {
        var key = Shown("Gold", 1, 0.5f, 0);
        Program.Box(key, 0.6f, 0.6f, false);
        key.AddComponent<Rigidbody2D>();
        key.AddComponent<Key>();
        var door = Thing("Gold", "Untagged", 3, 0.5f, 1, false);
        Input.SetKey(KeyCode.D, true);
        Engine.Run(0.4f);
        // Holding D for 0.4 seconds walks the player onto the key at x 1, which then rides as a
        // hidden child of the player.
        Assert.False(key.GetComponent<Renderer>().enabled);
        Assert.True(key.transform.parent == player.transform);
        Input.SetKey(KeyCode.D, false);
        player.transform.position = new Vector3(2.2f, 0.5f, 0);
        // The door shares the key's name Gold; it is still there 0.9 seconds after the player
        // reaches x 2.2 and gone 0.2 seconds later, so the opening waits about a second.
        Engine.Run(0.9f);
        Assert.False(door == null);
        Engine.Run(0.2f);
        Assert.True(door == null);
    }

    [Fact]
    public void SingleGateRemovesItsWallSoonAfterThePlayerEnters()
    {
        var wall = Thing("Wall", "Untagged", 5, 5);
        Thing("Gate", "Untagged", 0, 0.5f, 0.5f).AddComponent<SingleGate>().X = wall.transform;
        // The player starts inside the gate at (0, 0.5); the wall at (5, 5) is expected to be
        // removed between 0.2 and 0.4 seconds later.
        Engine.Run(0.2f);
        Assert.False(wall == null);
        Engine.Run(0.2f);
        Assert.True(wall == null);
    }

    [Fact]
    public void WarpPointSendsThePlayerToTheOtherEnd()
    {
        var ends = new[] { Thing("WarpA", "Untagged", 3, 0.5f, 0.05f), Thing("WarpB", "Untagged", 8, 0.5f, 0.05f) };
        foreach (var end in ends)
        {
            var warp = end.AddComponent<WarpPoint>();
            // Both ends get the same GO and Back, so the end the player touches picks the
            // destination; 8.3 and 3.3 are the far end's x plus 0.3.
            warp.GO = ends[0].transform;
            warp.Back = ends[1].transform;
        }
        player.transform.position = new Vector3(3, 0.5f, 0);
        Engine.Frame();
        Assert.Equal(8.3f, X, 3);
        player.transform.position = new Vector3(8, 0.5f, 0);
        Engine.Frame();
        Assert.Equal(3.3f, X, 3);
    }

    [Fact]
    public void TutorialShowsItsPictureWhileThePlayerIsInside()
    {
        var pic = Shown("Pic", 0, 5, 0).GetComponent<Renderer>();
        pic.enabled = false;
        Thing("Hint", "Untagged", 0, 0.5f, 1).AddComponent<Tutorial>().pic = pic.gameObject;
        // The 1-size hint at (0, 0.5) holds the player, so the picture shows; at x 5 the player is
        // out and it hides again.
        Engine.Frame();
        Assert.True(pic.enabled);
        player.transform.position = new Vector3(5, 0.5f, 0);
        Engine.Frame();
        Assert.False(pic.enabled);
    }

    [Fact]
    public void BookFlipsTowardThePlayerAndGoesAfterItsCountDown()
    {
        var left = Thing("Book", "Untagged", -2, 0.5f);
        left.AddComponent<BookDisappear>().CountDown = 0.5f;
        var right = Thing("Book", "Untagged", 2, 0.5f);
        right.AddComponent<BookDisappear>().CountDown = 2;
        Engine.Frame();
        // The book at x -2 flips to localScale.x -1 while the one at x 2 keeps 1; the 0.5-second
        // CountDown ends within Engine.Run(0.5f) and the 2-second one does not.
        Assert.Equal(-1, left.transform.localScale.x);
        Assert.Equal(1, right.transform.localScale.x);
        Engine.Run(0.5f);
        Assert.True(left == null);
        Assert.False(right == null);
    }

    [Fact]
    public void CloudsFadeBetweenBoundsAndDriftTurningEveryThreeSeconds()
    {
        float FirstStep(string name)
        {
            // Clearing the engine and seeding Random with 3 on each call makes both calls draw the
            // same values, so the first alpha change for Cloud is five times that for 16_0.
            Engine.Clear();
            Random.InitState(3);
            var cloud = Shown(name, 0, 0, 0);
            cloud.AddComponent<cloudalpha>();
            Engine.Frame();
            return cloud.GetComponent<Renderer>().material.color.a - 1;
        }
        Assert.Equal(FirstStep("Cloud"), 5 * FirstStep("16_0"), 5);
        var cloud = Shown("Cloud", 0, 0, 0);
        cloud.AddComponent<cloudalpha>();
        cloud.AddComponent<cloudmove>();
        var material = cloud.GetComponent<Renderer>().material;
        var drift = cloud.transform;
        float low = 1, high = 0;
        for (int i = 0; i < 1000; i++)
        {
            Engine.Frame();
            low = System.Math.Min(low, material.color.a);
            high = System.Math.Max(high, material.color.a);
            // At the 150th frame the drift is checked at -0.3 to two decimals; the final range
            // shows the cloud has turned back toward 0 since.
            if (i == 149) Assert.Equal(-0.3f, drift.position.x, 2);
        }
        Assert.InRange(low, 0.39f, 0.4f);
        Assert.InRange(high, 1, 1.01f);
        Assert.InRange(drift.position.x, -0.31f, 0.01f);
    }

    [Fact]
    public void RotateYTurnsBySpeedEveryFrameAboutItsAxis()
    {
        var spinner = Thing("Spinner", "Untagged", 0, 0);
        var rotate = spinner.AddComponent<RotateY>();
        rotate.jer = RotateY.Jingjer.z;
        rotate.speed = 2;
        Engine.Run(0.1f);
        // Speed 2 per frame gives 10 degrees about z after Engine.Run(0.1f), so that run is five
        // frames; switching jer to y adds 2 about y and leaves z at 10.
        Assert.Equal(new Vector3(0, 0, 10), spinner.transform.localEulerAngles);
        rotate.jer = RotateY.Jingjer.y;
        Engine.Frame();
        Assert.Equal(new Vector3(0, 2, 10), spinner.transform.localEulerAngles);
    }
}

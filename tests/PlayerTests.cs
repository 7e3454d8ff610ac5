/*
 * Xunit facts for the player controller: each sets keys with Input.SetKey or Press, changes
 * unlocks and stats on data, places ground or hazards, then advances Engine.Frame or Engine.Run
 * and reads the player's position, Body velocity and gravityScale, Anim flags and data.State.
 * Expected values assume the player rests at Y 0.5 unless a fact moves it, and the timing of each
 * check builds on the runs before it.
 */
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
        // The second 0.1 seconds covers more ground than the first, so the walk speeds up rather
        // than starting at full speed.
        Assert.True(first > 0 && X - x1 > first);
        Assert.True(player.transform.localScale.x > 0);
        Input.SetKey(KeyCode.D, false);
        Input.SetKey(KeyCode.A, true);
        float x2 = X;
        Engine.Run(0.2f);
        Assert.True(X < x2 && player.transform.localScale.x < 0);
        // Facing left, the Marker lies on the smaller-x side of the player.
        Assert.True(me.Marker.position.x < X);
    }

    [Fact]
    public void RangedShotFliesTheWayThePlayerFacesAfterItsCooldown()
    {
        data.playerStat.Atk = 7;
        Press(KeyCode.Z);
        // With Atk 7 the shot is found by the name 7 and starts at the Marker.
        var orb = GameObject.Find("7");
        Assert.Equal(me.Marker.position, orb.transform.position);
        Press(KeyCode.Z);
        // An immediate second press adds no bullet, so the shot is still cooling down.
        Assert.Single(GameObject.FindGameObjectsWithTag("Bullet"));
        float x = orb.transform.position.x;
        Engine.Run(0.2f);
        Assert.True(orb.transform.position.x > x);

        Press(KeyCode.A);
        Engine.Run(0.5f);
        Press(KeyCode.Z);
        // Index 1 expects the newer bullet second in the tag search's result; the 0.5-second run
        // after turning lets the cooldown pass.
        var left = GameObject.FindGameObjectsWithTag("Bullet")[1];
        x = left.transform.position.x;
        Engine.Run(0.2f);
        Assert.True(left.transform.position.x < x);
        Assert.True(left.transform.localScale.x < 0 && orb.transform.localScale.x > 0);
    }

    [Fact]
    public void JumpRisesAndLandsOnlyWhenUnlocked()
    {
        data.PlayerUnlock.Jump = false;
        Press(KeyCode.Space);
        Engine.Frame();
        Assert.Equal(0.5f, Y, 2);
        data.PlayerUnlock.Jump = true;
        Press(KeyCode.Space);
        Engine.Run(0.3f);
        Assert.True(Y > 1);
        Engine.Run(1.5f);
        // 1.8 seconds after the jump the player is back at the resting 0.5.
        Assert.Equal(0.5f, Y, 2);
    }

    [Fact]
    public void WallJumpPushesAwayFromTheWallFacedInTheAir()
    {
        // The 1-wide, 4-tall wall centred at (1, 3) has its left face at x 0.5 and spans y 1 to 5,
        // so the player at (0.2, 3) holding D meets it in the air.
        Program.BuildGround(new Vector3(1, 3, 0), new Vector3(1, 4, 1));
        data.PlayerUnlock.climing = true;
        data.playerStat.JumpForce = 25;
        player.transform.position = new Vector3(0.2f, 3, 0);
        Input.SetKey(KeyCode.D, true);
        Engine.Run(0.1f);
        Input.SetKey(KeyCode.Space, true);
        Engine.Run(0.04f);
        // JumpForce 25 with x pushed negative: the jump goes up and away from the wall on the
        // right.
        Assert.True(Body.velocity.x < 0 && Body.velocity.y > 20);
    }

    [Fact]
    public void WallSlideSlowsTheFallAgainstTheFacedWall()
    {
        Program.BuildGround(new Vector3(1, 3, 0), new Vector3(1, 4, 1));
        player.transform.position = new Vector3(0.2f, 4, 0);
        Input.SetKey(KeyCode.D, true);
        Engine.Run(0.5f);
        // Free fall from rest under the stub's gravity of 9.81 would reach about -4.9 speed in 0.5
        // seconds; staying above -1 and above y 2 shows the slide.
        Assert.True(Body.velocity.y > -1 && Y > 2);
        Assert.Equal(0, Body.velocity.x);
        Assert.True(Anim.GetBool("Slide"));
    }

    [Fact]
    public void MeleeAttacksOnTheGroundAndInTheAirOutsideItsCooldown()
    {
        data.weaponbullet[0].type = PlayerData.WeaponType.Melee;
        data.weaponbullet[0].delaybullet = 1;
        Input.SetKey(KeyCode.S, true);
        Press(KeyCode.Z);
        Input.SetKey(KeyCode.S, false);
        Engine.Frame();
        // Holding S while Z is pressed starts no attack.
        Assert.False(Anim.GetBool("BookAtk1"));
        Press(KeyCode.Z);
        Input.SetKey(KeyCode.D, true);
        Engine.Run(0.2f);
        Assert.True(Anim.GetBool("BookAtk1"));
        // X staying 0 while D is held shows the attack roots the player.
        Assert.Equal(0, X);
        Input.SetKey(KeyCode.D, false);
        Engine.Run(0.24f);
        Assert.False(Anim.GetBool("BookAtk1"));
        Press(KeyCode.Z);
        Engine.Frame();
        // 0.44 seconds after the first attack is inside the 1-second delaybullet, so Z starts
        // nothing.
        Assert.False(Anim.GetBool("BookAtk1"));
        player.transform.position = new Vector3(0, 5, 0);
        Engine.Run(0.6f);
        Press(KeyCode.Z);
        Engine.Frame();
        // More than a second has now passed since the first attack (0.2 + 0.24 + 0.6 plus the
        // pressed frames), and at y 5 the player is in the air, so the air attack plays.
        Assert.True(Anim.GetBool("BookAtkAir"));
    }

    [Fact]
    public void HurtKnocksBackFlashesRedAndGivesGraceBetweenHits()
    {
        var filter = me.Effect.Redfilter.gameObject;
        Thing("Bat", "Enemy", 0.45f, 0.5f, 0.5f);
        Engine.Frame();
        Assert.Equal(5, data.playerStat.HP);
        Assert.True(filter.activeSelf);
        Engine.Frame();
        Assert.True(Anim.GetBool("GotHit1"));
        Engine.Run(0.3f);
        Assert.False(filter.activeSelf);
        // The bat sits to the right at x 0.45, so the knockback sends X below 0.
        Assert.True(X < 0);
        Thing("2", "EnemyBullet", X, Y, 0.2f);
        Engine.Run(1);
        // A bullet named 2 placed on the player during the grace leaves HP at 5; one placed after
        // it takes 2, down to 3.
        Assert.Equal(5, data.playerStat.HP);
        Thing("2", "EnemyBullet", X, Y, 0.2f);
        Engine.Run(1.3f);
        Assert.Equal(3, data.playerStat.HP);
        Thing("9", "EnemyBullet", X, Y, 0.2f);
        Engine.Frame();
        Assert.Equal(2, data.playerStat.HP);
        Engine.Run(1);
        float x = X;
        Engine.Frame();
        // A second after the last hit the knockback is over: no x speed and no drift in a frame.
        Assert.Equal(0, Body.velocity.x);
        Assert.Equal(x, X);
    }

    [Fact]
    public void ThornKillsAndThePlayerRespawnsAtTheCheckpointWithDefaultStats()
    {
        Thing("Flag", "CheckPoint", 1, 0.5f, 0.5f);
        player.transform.position = new Vector3(1, 0.5f, 0);
        Engine.Frame();
        data.playerStat.MoveSpeed = 9;
        Thing("Spikes", "Thorn", 4, 0.5f, 0.5f);
        player.transform.position = new Vector3(4, 0.5f, 0);
        Engine.Frame();
        // The thorn sets HP to 0 and removes control; the Die state follows between 0.46 and 0.52
        // seconds.
        Assert.Equal(0, data.playerStat.HP);
        Assert.False(data.PlayerUnlock.control);
        Engine.Run(0.46f);
        Assert.Equal(PlayerData.statePlayer.playing, data.State);
        Engine.Run(0.06f);
        Assert.Equal(PlayerData.statePlayer.Die, data.State);
        Engine.Run(1);
        // Respawn puts the player on the CheckPoint it touched at (1, 0.5) and resets HP to 6 and
        // MoveSpeed from 9 back to 3.
        Assert.Equal(new Vector3(1, 0.5f, 0), player.transform.position);
        Assert.Equal(6, data.playerStat.HP);
        Assert.Equal(3, data.playerStat.MoveSpeed);
        Assert.True(data.PlayerUnlock.control);

        var shot = Thing("6", "EnemyBullet", X, Y, 0.2f);
        Engine.Frame();
        // A bullet named 6 takes all 6 HP; once it is moved away, 1.6 seconds bring the respawn,
        // and Space works again.
        Assert.Equal(0, data.playerStat.HP);
        Assert.False(data.PlayerUnlock.control);
        shot.transform.position = new Vector3(9, 1, 0);
        Engine.Run(1.6f);
        Assert.Equal(6, data.playerStat.HP);
        Press(KeyCode.Space);
        Engine.Run(0.1f);
        Assert.True(Y > 0.6f);
    }

    [Fact]
    public void LadderClimbsUpAndDownWithoutGravityJumpsOffAndIsLeft()
    {
        var ladder = Thing("Ladder", "Ladder", 0.3f, 2, 0);
        // Read as width and height, the 0.4 by 4 box at (0.3, 2) spans y 0 to 4, so the player at
        // its resting spot starts inside the ladder.
        Program.Box(ladder, 0.4f, 4, true);
        var stair = ladder.AddComponent<stairController>();
        stair.player = player.transform;
        stair.UpperStair = Program.Box(Thing("UpperStair", "Untagged", 5, 4), 1, 0.2f, true);
        Input.SetKey(KeyCode.W, true);
        Engine.Run(0.5f);
        Assert.True(Y > 1.5f);
        Assert.Equal(0.3f, X, 3);
        // Climbing snaps X to the ladder's 0.3 and turns gravity off.
        Assert.Equal(0, Body.gravityScale);
        Input.SetKey(KeyCode.W, false);
        Input.SetKey(KeyCode.S, true);
        float y = Y;
        Engine.Run(0.2f);
        Assert.True(Y < y);
        Input.SetKey(KeyCode.S, false);
        Press(KeyCode.Space);
        // Jumping off the ladder sets the vertical speed to exactly JumpForce.
        Assert.Equal(data.playerStat.JumpForce, Body.velocity.y);
        player.transform.position = new Vector3(3, 0.5f, 0);
        Engine.Run(0.1f);
        // At x 3 the player is off the ladder and gravity returns to 1.
        Assert.Equal(1, Body.gravityScale);
    }

    [Fact]
    public void WaterLightensGravityUntilLeft()
    {
        var water = Thing("Pool", "Water", 0, 1, 3);
        Engine.Frame();
        // Inside the 3-size pool gravityScale is 0.4; moving the pool away restores 1.
        Assert.Equal(0.4f, Body.gravityScale);
        water.transform.position = new Vector3(9, 1, 0);
        Engine.Frame();
        Assert.Equal(1, Body.gravityScale);
    }

    [Fact]
    public void AnimatorAndSoundsFollowTheState()
    {
        Assert.True(Anim.GetBool("Idle"));
        Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(me.Sound, s => s.activeSelf));
        Input.SetKey(KeyCode.D, true);
        Engine.Run(0.1f);
        Assert.True(Anim.GetBool("Run") && !Anim.GetBool("Idle"));
        Anim.Play("JumpUp");
        player.transform.position = new Vector3(X, 4, 0);
        Engine.Run(0.1f);
        Assert.True(Anim.GetBool("JumpUp") && !Anim.GetBool("Run"));
        // The first of the three sound objects is active at idle and the second once the player is
        // in the air.
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(me.Sound, s => s.activeSelf));
    }

    [Fact]
    public void StairIsSolidAboveUntilSIsHeldToDropThroughAndPassableBelow()
    {
        var ladder = Thing("Ladder", "Ladder", 3, 1);
        var stair = ladder.AddComponent<stairController>();
        stair.player = player.transform;
        var upper = Program.BuildGround(new Vector3(3, 2, 0), new Vector3(1, 0.2f, 1)).GetComponent<BoxCollider2D>();
        stair.UpperStair = upper;
        Thing("Top", "UpperLadder", 3, 2.5f, 0.5f).transform.parent = ladder.transform;
        Engine.Frame();
        // With the player away from the Top marker the upper stair starts as a trigger.
        Assert.True(upper.isTrigger);
        player.transform.position = new Vector3(3, 2.6f, 0);
        Engine.Run(0.2f);
        Assert.False(upper.isTrigger);
        // 2.6 is 0.5 above the stair's top face at 2.1, its centre 2 plus half of 0.2.
        Assert.Equal(2.6f, Y, 2);
        Input.SetKey(KeyCode.S, true);
        Engine.Run(0.5f);
        Assert.True(Y < 2);
        // Called directly, StairClimb turns isTrigger on and Stairwalk turns it off.
        stair.StairClimb();
        Assert.True(upper.isTrigger);
        stair.Stairwalk();
        Assert.False(upper.isTrigger);
    }

    [Fact]
    public void UpperLadderLeadsDownTheLadderItBelongsTo()
    {
        var ladder = Thing("Ladder", "Ladder", 0.3f, -2);
        var stair = ladder.AddComponent<stairController>();
        stair.player = player.transform;
        stair.UpperStair = Program.Box(Thing("UpperStair", "Untagged", 5, 0), 1, 0.2f, false);
        Thing("Top", "UpperLadder", 0.3f, 0.5f, 0.5f).transform.parent = ladder.transform;
        Engine.Frame();
        Press(KeyCode.S);
        // The UpperLadder marker at (0.3, 0.5) is where the player stands, so pressing S snaps X
        // to the ladder's 0.3 and makes the stair, built solid, a trigger.
        Assert.Equal(0.3f, X, 3);
        Assert.True(stair.UpperStair.isTrigger);
    }
}

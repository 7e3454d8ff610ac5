/*
 * Drives the game's screen and UI scripts through Engine. Each test builds a few named and tagged
 * objects, then steps time with Engine.Frame or Engine.Run. It then checks what the scripts
 * changed, such as SceneManager.loaded, static flags, transforms or the clips an AudioSource
 * recorded as played. Input comes from Input.SetKey and Input.mousePosition, and clicks are turned
 * from world units into pixels for the camera the constructor adds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ScreenTests : Scene
{
    /// <summary>The camera sees 10 units over 600 pixels, centred on (0, 0).</summary>
    public ScreenTests() => Thing("Main Camera", "MainCamera", 0, 0).AddComponent<Camera>();

    static void Click(float x, float y)
    {
        // Sixty pixels per unit with the screen centre at pixel (400, 300), so Click(-1, 0) gives
        // (340, 300).
        Input.mousePosition = new Vector3(400 + x * 60, 300 + y * 60, 0);
        Press(KeyCode.Mouse0);
    }

    [Fact]
    public void GameOverPopupShowsWhenThePlayerIsGoneAndItsButtonsLoadScenes()
    {
        var popup = Thing("Popup", "Untagged", 3, 3);
        foreach (var (name, x) in new[] { ("BacktoSave", -1), ("BacktoSelect", 1) })
        {
            // Buttons sit one unit either side of the popup and are parented so they move with it.
            // Once the popup is moved to the origin, BacktoSave is at x = -1 and BacktoSelect at x
            // = 1, which is where the clicks below land.
            var button = Thing(name, "Untagged", 3 + x, 3);
            button.transform.parent = popup.transform;
            button.AddComponent<BoxCollider>();
        }
        Thing("GameOver", "Untagged", 0, 0).AddComponent<GameOver>();
        Engine.Frame();
        Assert.Equal(new Vector3(0, 0, 0.5f), popup.transform.position);
        Assert.False(popup.activeSelf);
        // Removing only the Player component, not its object, is enough for GameOver to show the
        // popup within 0.04 seconds.
        Object.Destroy(me);
        Engine.Run(0.04f);
        Assert.True(popup.activeSelf);
        Click(-1, 0);
        Assert.Equal("TutorialScene", SceneManager.loaded);
        Click(1, 0);
        Assert.Equal("SelectScene", SceneManager.loaded);
    }

    [Fact]
    public void ReleasingSpaceLoadsTheFirstScene()
    {
        Thing("Title", "Untagged", 0, 0).AddComponent<toStartScene>();
        // Press holds Space for a single frame. Nothing loads on the press itself, only on the
        // following frame, when the key is up again.
        Press(KeyCode.Space);
        Assert.Null(SceneManager.loaded);
        Engine.Frame();
        Assert.Equal("0", SceneManager.loaded);
    }

    [Fact]
    public void UnlockMapMarksMapsBelowAtAndAboveTheCurrentOne()
    {
        var slots = new GameObject[9];
        for (int i = 0; i < 9; i++) slots[i] = Thing(i.ToString(), "Untagged", i, 4);
        var map = Thing("Map", "Untagged", 0, 0).AddComponent<UnlockMap>();
        map.Map = new[] { Prefab("Unlocked", "U"), Prefab("Locked", "L"), Prefab("Playing", "P") };
        map.MaxMap = 9;
        Engine.Frame();
        for (int i = 0; i < 9; i++)
        {
            // Slots before currentMap expect the "U" prefab, the current slot "P" and later slots
            // "L". Each is looked up as a child named by index plus tag, e.g. "3P".
            string mark = i < map.currentMap ? "U" : i == map.currentMap ? "P" : "L";
            Assert.Equal(mark, slots[i].transform.Find(i + mark).tag);
        }
    }

    [Fact]
    public void RacePickerOpensPicksAndClosesByItself()
    {
        // Static fields outlive a test, so they are reset before the picker is built.
        LookatorActive.isActive = false;
        Lookator.Race = 0;
        Thing("Toggle", "Untagged", 0, 3, 0.5f).AddComponent<LookatorActive>();
        var option = Thing("Option", "Untagged", 2, 3, 1);
        option.AddComponent<Lookator>().races = 2;
        option.transform.localScale = new Vector3(0.3f, 0.3f, 1);
        Click(0, 3);
        Engine.Run(0.5f);
        // After half a second the option has grown from 0.3 to about 0.8.
        Assert.InRange(option.transform.localScale.x, 0.8f, 0.85f);
        Click(2, 3);
        Engine.Run(0.5f);
        Assert.Equal(2, Lookator.Race);
        Assert.InRange(option.transform.localScale.x, 0.25f, 0.3f);
        Click(0, 3);
        Assert.True(LookatorActive.isActive);
        // With no further click, the picker turns itself off within four seconds.
        Engine.Run(4);
        Assert.False(LookatorActive.isActive);
    }

    [Fact]
    public void AttackButtonHoldsWhilePressedAndJumpButtonForOneFrame()
    {
        Thing("Attack", "Untagged", -2, 3, 1).AddComponent<StaticAttack>();
        Thing("UiJump", "Untagged", 2, 3, 1).AddComponent<StaticJump>();
        // Pixel (280, 480) is world (-2, 3), the Attack button, and the key stays held through the
        // 0.1 second run.
        Input.mousePosition = new Vector3(280, 480, 0);
        Input.SetKey(KeyCode.Mouse0, true);
        Engine.Run(0.1f);
        Assert.True(StaticAttack.AtkUi);
        Assert.False(StaticJump.JumpUi);
        Input.SetKey(KeyCode.Mouse0, false);
        Engine.Frame();
        Assert.False(StaticAttack.AtkUi);
        Click(2, 3);
        Assert.True(StaticJump.JumpUi);
        Engine.Frame();
        Assert.False(StaticJump.JumpUi);
    }

    [Fact]
    public void ArrowTurnsWithinItsRangeAndHidesItsMarkerAfterRelease()
    {
        var arrow = Thing("Arrow", "Untagged", 0, 0).transform;
        arrow.localEulerAngles = new Vector3(0, 0, 30);
        var direct = Thing("Direct", "Untagged", 0, 0);
        direct.SetActive(false);
        arrow.gameObject.AddComponent<movedirection>().Direct = direct.transform;
        Input.SetKey(KeyCode.W, true);
        Engine.Run(0.2f);
        // Holding W turns the arrow 10 degrees in 0.2 seconds, from 30 to 40. Another second would
        // carry it past 60, so 60 is its upper limit, and S then turns it back to about 50.
        Assert.Equal(40, arrow.localEulerAngles.z, 3);
        Assert.True(direct.activeSelf);
        Engine.Run(1);
        Assert.InRange(arrow.localEulerAngles.z, 59.8f, 60);
        Input.SetKey(KeyCode.W, false);
        Input.SetKey(KeyCode.S, true);
        Engine.Run(0.2f);
        Assert.InRange(arrow.localEulerAngles.z, 49.8f, 50);
        Input.SetKey(KeyCode.S, false);
        // The marker stays shown 2.9 seconds after release and is hidden by 3.1 seconds.
        Engine.Run(2.9f);
        Assert.True(direct.activeSelf);
        Engine.Run(0.2f);
        Assert.False(direct.activeSelf);
    }

    [Fact]
    public void PoolSoundPlaysNowLaterOrTheClipGiven()
    {
        var speaker = Thing("Speaker", "Untagged", 0, 0);
        var source = speaker.AddComponent<AudioSource>();
        var pool = speaker.AddComponent<PoolSound>();
        AudioClip a = new AudioClip(), b = new AudioClip(), c = new AudioClip();
        pool.Sound = new[] { a, b };
        Engine.Frame();
        // Index 1 plays b at once, while InvokeSound delays a by 0.5 seconds. So at 0.4 seconds
        // only b has played, a follows by 0.6, and the clip passed to playsoundatCamera plays
        // straight away.
        pool.playsoundatCameraNow(1, 1);
        pool.InvokeSound(0, 0.5f);
        Engine.Run(0.4f);
        Assert.Equal(new[] { b }, source.played);
        Engine.Run(0.2f);
        pool.playsoundatCamera(c, 1);
        Assert.Equal(new[] { b, a, c }, source.played);
    }
}

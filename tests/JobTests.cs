/*
 * Drives the host as a console user would: each test boots a scene and feeds command lines that
 * hold keys for a number of frames, drag the joystick or click buttons. It then checks scene
 * names, block and camera positions, shown objects and saved values. Static state outlives a test
 * (PlayerPrefs, Time.time, Player.levelPassed, quitting handlers), so some tests set or reset the
 * values they read first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One test a job of shared/JOBS.md, through the host's scenes, frames and buttons; one class, so never in parallel.
public class JobTests
{
    static string Scene => SceneManager.GetActiveScene().name;
    static Vector3 Block => Host.Named("Player").transform.position;
    static bool Shown(string name) => Host.Named(name).activeSelf;

    /// <summary>
    /// Boot clears the previous scene's objects and pending Invoke calls before the lines run in
    /// order.
    /// </summary>
    static void Play(string scene, params string[] lines)
    {
        Host.Boot(scene);
        foreach (var line in lines) Host.Run(line);
    }

    // Steers past the obstacles and across the finish at z = 250.
    static void Finish() => Play("1", "key d 1", "key - 20", "key a 1", "key - 100");

    [Fact]
    public void J1_MainMenu()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        // Each button is clicked from a freshly booted menu; QUIT stays on the menu and is checked
        // through the quitting handler.
        foreach (var (button, scene) in new[] { ("Start.StartGame", "1"), ("levelmenu.LevelMenu", "levels"), ("credit.credits", "credit"), ("QUIT.exit", "menu") })
        {
            Play("menu", "click " + button);
            Assert.Equal(scene, Scene);
        }
        Assert.True(quit);
    }

    [Fact]
    public void J2_KeysSteer()
    {
        Play("1", "key d 1", "key - 5");
        var right = Block.x;
        Assert.True(Block.z > 0 && right > 0);
        Host.Run("key a 2");
        Assert.True(Block.x < right);
    }

    [Fact]
    public void J3_JoystickIsHorizontalClampedAndStopsOnRelease()
    {
        Play("1", "drag 50 0", "key - 50");
        var knob = Host.Named("Knob").GetComponent<Image>().rectTransform;
        // The knob shows half the drag (25 of 50), and after 50 frames, one second, the block
        // stands at x 5.
        Assert.Equal(25, knob.anchoredPosition.x, 3);
        Assert.Equal(5, Block.x, 3);
        Host.Run("drag 300 80");
        // A far drag is clamped to 50 on x, and y stays 0.
        Assert.Equal((50f, 0f), (knob.anchoredPosition.x, knob.anchoredPosition.y));
        Host.Run("release");
        Host.Run("key - 5");
        Assert.Equal(0, knob.anchoredPosition.x);
        // After release the knob recentres and five more frames leave x unchanged.
        Assert.Equal(5, Block.x, 3);
    }

    [Fact]
    public void J4_J5_CameraFollowsAndScoreIsRoundedZ()
    {
        Play("1", "key - 30");
        // The camera sits exactly at the block plus the offset Host.Level gives it.
        Assert.Equal(Block + new Vector3(0, 2, -6), Host.Named("Main Camera").transform.position);
        Assert.Equal(Block.z.ToString("0"), Host.Any<Text>().text);
    }

    [Fact]
    public void J6_OnlyACubeEndsTheRun()
    {
        Host.Boot("1");
        // A collider not named Cube, at z 20: Physics stops the block on touching it, yet only the
        // cube further on may end the run.
        var wall = new GameObject("Wall").AddComponent<Collider>();
        wall.transform.position = new Vector3(0, 1, 20);
        Host.Run("key - 40");
        Assert.True(!Shown("GameOver") && Host.Any<Player>().enabled);
        Host.Run("key - 40");
        var z = Block.z;
        Host.Run("key - 10");
        // Exact equality: after game over the block does not move at all.
        Assert.True(Shown("GameOver") && !Shown("Joystick") && Block.z == z);
    }

    [Fact]
    public void J7_FallingOffTheRoad()
    {
        Play("1", "key d 1", "key - 80");
        Assert.True(Block.y < 0 && Shown("GameOver") && !Shown("Joystick"));
    }

    [Fact]
    public void J8_FinishUnlocksTheNextLevel()
    {
        Finish();
        Assert.True(Shown("LevelComplete") && !Shown("Joystick") && !Shown("Score"));
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("bolum"), PlayerPrefs.GetInt("2")));
    }

    [Fact]
    public void J9_LevelSelect()
    {
        // Unlocks level 2 before the levels scene starts.
        PlayerPrefs.SetInt("2", 1);
        Play("levels", "click panelkontrol.panel1sag");
        Assert.True(Shown("panel2") && !Shown("panel1"));
        Host.Run("click panelkontrol.panel2sol");
        Assert.True(Shown("panel1") && !Shown("panel2"));
        Assert.True(Host.Named("1").GetComponent<Button>().interactable);
        // Level 3 stays locked, so its click keeps the scene.
        Host.Run("click 3");
        Assert.Equal("levels", Scene);
        Host.Run("click 2");
        Assert.Equal("2", Scene);
    }

    [Fact]
    public void J10_PanelButtons()
    {
        Play("1", "click GameManager.GameOver");
        Assert.True(Shown("GameOver"));
        foreach (var (button, scene) in new[] { ("LevelComplete.LoadNextLevel", "2"), ("gec.gecis", "11"), ("GameManager.Levelsmenu", "levels"), ("Menugit.menuac", "menu") })
        {
            Play("1", "click " + button);
            Assert.Equal(scene, Scene);
        }
    }

    [Fact]
    public void J11_RestartWaitsForTheFirstCallsDelay()
    {
        // After two calls the first call's delay governs: the block is still moving after 30
        // frames (0.6 s) and back at z 0, its start, after 50 (1 s). With EndGame2 alone, 25
        // frames suffice.
        Play("1", "key - 10", "click GameManager.EndGame", "click GameManager.EndGame2", "key - 30");
        Assert.True(Block.z > 10);
        Host.Run("key - 20");
        Assert.Equal(0, Block.z);
        Play("1", "key - 10", "click GameManager.EndGame2", "key - 25");
        Assert.Equal(0, Block.z);
    }

    [Fact]
    public void J12_EndOfTrackHoldsZAndSetsLevelPassed()
    {
        // The static field survives earlier tests, so it is reset first.
        Player.levelPassed = 0;
        Play("1", "key - 10", "click Player.levelgecis");
        Assert.Equal(0, Player.levelPassed);
        Finish();
        var z = Block.z;
        Host.Run("key - 10");
        Host.Run("click Player.levelgecis");
        // Past End at 250, further frames leave z unchanged and levelgecis now records 1.
        Assert.Equal((true, z, 1), (z > 260, Block.z, Player.levelPassed));
    }
}

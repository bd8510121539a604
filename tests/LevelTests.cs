/*
 * Drives the level through the same text commands as the console program, then checks player
 * fields, scene objects and printed output. The constructor rebuilds Level and captures console
 * output before every test. Engine, input and scene state are static, so the tests in this class
 * rely on xUnit running one class's tests one after another. Durations given to wait become 0.02 s
 * frames, so 1 s is 50 frames.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One test for each thing the level does, each on a fresh Level; the stand-in's world is static, so they run one at a time in this class
public class LevelTests
{
    public LevelTests()
    {
        // Axes are static and keep their last value, so one test's axis would leak into the next;
        // key presses need no clearing because every frame clears them.
        Input.axes.Clear();
        Play();
    }

    static PlayerScript Player
    {
        get { return GameObject.Find("Player").GetComponent<PlayerScript>(); }
    }

    // Plays the lines as the example does, and returns what it printed
    static string Play(params string[] lines)
    {
        StringWriter output = new StringWriter();
        // Sound lines from AudioSource go to the console too, so they land in this captured text
        // alongside the status lines.
        Console.SetOut(output);
        // With no lines the call loads a fresh Level; with lines it only runs commands on the
        // current scene.
        if (lines.Length == 0)
        {
            Program.Start();
        }
        foreach (string line in lines)
        {
            Program.Run(line);
        }
        return output.ToString();
    }

    [Fact]
    public void WalkAndTurn()
    {
        // 50 frames at the player's speed of 5 are expected to cover 5 units along z; the single
        // step that turns the player to 90° also moves 0.1, giving 5.1, and the next second facing
        // 90° moves x to 5.
        Play("axis Vertical 1", "wait 1", "axis Mouse X 18", "step", "axis Mouse X 0", "wait 1");
        Assert.Equal(5, Player.transform.position.x, 2);
        Assert.Equal(5.1, Player.transform.position.z, 2);
        Assert.Equal(90, Player.transform.eulerAngles.y, 2);
        // At 90° yaw the stub's transform.right is (0, 0, −1), so a second of Horizontal 1 takes z
        // from 5.1 back to 0.1.
        Play("axis Vertical 0", "axis Horizontal 1", "wait 1");
        Assert.Equal(0.1, Player.transform.position.z, 2);
    }

    [Fact]
    public void LookUpAndDown()
    {
        // The status prints pitch −2 rather than 358 because Rotate adds angles without wrapping.
        Assert.Contains("pitch -2", Play("axis Mouse Y 2", "step"));
        Assert.Equal(-2, GameObject.Find("Camera").transform.eulerAngles.x);
    }

    [Fact]
    public void JumpAndFall()
    {
        Assert.Contains("sound: jump", Play("press Space", "step", "step"));
        Assert.Equal(6.25, Player.vel.y, 2);
        // After leaving Floor, two seconds of falling are expected to leave vel.y at the gravity
        // value of −9.8.
        Play("exit Floor", "wait 2");
        Assert.Equal(-9.8f, Player.vel.y);
        // The player is still off the ground, so Space no longer plays the jump sound.
        Assert.DoesNotContain("sound: jump", Play("press Space", "step", "step"));
        Play("enter FallingFloor");
        Assert.True(Player.isOnGround);
        Assert.Equal(0, Player.vel.y);
    }

    [Fact]
    public void StickToWalls()
    {
        // While the player touches the sticky wall, a second of frames is expected to add no fall
        // speed.
        Play("exit Floor", "enter StickyWall", "wait 1");
        Assert.Equal(0, Player.vel.y);
        Play("exit StickyWall", "step");
        Assert.False(Player.isOnGround);
        Assert.True(Player.vel.y < 0);
    }

    [Fact]
    public void CollectTokens()
    {
        string output = Play("enter Token1");
        Assert.Contains("sound: token", output);
        Assert.Contains("Access Tokens: 1", output);
        // The collected token is deactivated, so Find no longer returns it.
        Assert.Null(GameObject.Find("Token1"));
    }

    [Fact]
    public void OpenGate()
    {
        GameObject gate = GameObject.Find("Gate");
        // Without a token the lever only shows a prompt, and E leaves the gate standing.
        Assert.Contains("You Need an Access Token!", Play("enter Lever"));
        Play("press E", "step", "exit Lever");
        Assert.True(gate.activeSelf);
        Assert.Null(GameObject.Find("InteractText"));
        // With a token, E does nothing while the player is outside the lever's trigger; the gate
        // opens only after entering it again.
        Play("enter Token1", "press E", "step");
        Assert.True(gate.activeSelf);
        Assert.Contains("Press E to Open Gate", Play("enter Lever"));
        string output = Play("press E", "step");
        Assert.Contains("sound: lever", output);
        Assert.Contains("Access Tokens: 0", output);
        Assert.False(gate.activeSelf);
        Assert.Null(GameObject.Find("InteractText"));
    }

    [Fact]
    public void SpeedBoost()
    {
        // 9.98 is the 10 s boost less one 0.02 s frame; wait 10 runs 500 frames, which brings it
        // to 0 and speed back to 5.
        Assert.Contains("Speed Boost: 9.98", Play("enter SpeedBoost", "step"));
        Assert.Equal(7.5f, Player.speed);
        Assert.Contains("Speed Boost: 0 |", Play("wait 10"));
        Assert.Equal(5f, Player.speed);
    }

    [Fact]
    public void JumpBoost()
    {
        // The two steps leave 4.98 of a 5 s boost, and the jump value is expected to be 3.5 during
        // the boost and 1.33 after it.
        Assert.Contains("Jump Boost: 4.98", Play("enter JumpBoost", "step", "step"));
        Assert.Equal(3.5f, Player.jump);
        Assert.Contains("Jump Boost: 0 |", Play("wait 5"));
        Assert.Equal(1.33f, Player.jump);
    }

    [Fact]
    public void AntiGravity()
    {
        Assert.Contains("Anti-Gravity: 4.98", Play("enter AntiGravity", "step", "step"));
        Assert.Equal(0, Player.gravity);
        // Anti-Gravity is the last HUD text, so the output ends with it once the countdown reaches
        // 0.
        Assert.EndsWith("Anti-Gravity: 0" + Environment.NewLine, Play("wait 5"));
        Assert.Equal(-9.8f, Player.gravity);
    }

    [Fact]
    public void PowerupRespawn()
    {
        GameObject model = GameObject.Find("SpeedBoostModel");
        Assert.Contains("sound: SpeedBoost", Play("enter SpeedBoost"));
        Assert.False(model.activeSelf);
        // The model is still hidden after 495 frames and is shown again within the next 10 frames,
        // so it respawns between 9.9 s and 10.1 s.
        Play("wait 9.9");
        Assert.False(model.activeSelf);
        Play("wait 0.2");
        Assert.True(model.activeSelf);
    }

    [Fact]
    public void FallingFloorFallsAndComesBack()
    {
        GameObject floor = GameObject.Find("FallingFloor");
        Play("exit Floor", "enter FallingFloor", "wait 1");
        Color color = floor.GetComponent<Renderer>().material.color;
        // A sum of 1 for r and g is what Color.Lerp between red and green gives for any t.
        Assert.Equal(1, color.r + color.g, 3);
        float y = Player.transform.position.y;
        // By 1.6 s the floor's renderer and both colliders are off, and the player has started to
        // drop.
        Play("wait 0.6");
        Assert.False(floor.GetComponent<MeshRenderer>().enabled);
        Assert.False(floor.GetComponent<BoxCollider>().enabled);
        Assert.False(floor.GetComponent<MeshCollider>().enabled);
        Assert.True(Player.transform.position.y < y);
        Play("wait 4.9");
        Assert.False(floor.GetComponent<MeshRenderer>().enabled);
        // After about 6.7 s in total the floor is back, with its collider on and its color reset
        // to gray.
        Play("wait 0.2");
        Assert.True(floor.GetComponent<BoxCollider>().enabled);
        Assert.Equal(Color.gray, floor.GetComponent<Renderer>().material.color);
    }

    [Fact]
    public void LavaLoses()
    {
        Play("enter Lava");
        Assert.Equal("Lose", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void WinBlockWins()
    {
        Play("enter WinBlock");
        Assert.Equal("Win", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void HudAndMenu()
    {
        bool quit = false;
        Action onQuit = () => quit = true;
        // Win has no builder, so its status is just the scene name.
        Assert.Equal("Win" + Environment.NewLine, Play("load Win"));
        Assert.Contains("Access Tokens: 0 | Speed Boost: 0", Play("load Level"));
        Application.quitting += onQuit;
        Play("quit");
        Application.quitting -= onQuit;
        Assert.True(quit);
        // "wait" with no number fails float.TryParse on the empty rest and is reported as not a
        // command.
        Assert.Contains("not a command", Play("wait"));
    }
}

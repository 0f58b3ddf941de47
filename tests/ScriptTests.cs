/*
 * Drives the example scene with frame strings and checks the forward flag, yaws and positions, the
 * saved camera mode and which camera and listener are on. Input and PlayerPrefs are static and
 * outlive each test's new Scene, whose Start puts the saved mode back to follow.
 */
using System;
using UnityEngine;
using Xunit;

// The example's scene, with deltaTime × rotationSpeed and × cameraSpeed at 1 unless a test changes them.
public class ScriptTests
{
    /// <summary>
    /// xUnit builds a new instance per test, so each test gets fresh objects and deltaTime reset to
    /// 0.1.
    /// </summary>
    readonly Scene scene = new Scene(10, 10);

    /// <summary>
    /// Wraps the difference into -180..180: 359.95 against 0 gives 899.95 % 360 - 180 = -0.05,
    /// inside 0.1.
    /// </summary>
    static void AssertYaw(float expected, GameObject o) =>
        Assert.InRange(Math.Abs((o.transform.eulerAngles.y - expected + 540) % 360 - 180), 0, 0.1);

    void AssertMode(bool dungeon)
    {
        Assert.Equal(dungeon ? 1 : 0, PlayerPrefs.GetFloat("DungeonCrawlerCamera"));
        Assert.Equal(dungeon ? 0 : 1, PlayerPrefs.GetFloat("FollowCamera"));
        foreach (GameObject camera in new[] { scene.follow, scene.top })
        {
            bool on = dungeon == (camera == scene.top);
            Assert.Equal(on, camera.GetComponent<Camera>().enabled);
            Assert.Equal(on, camera.GetComponent<AudioListener>().enabled);
        }
    }

    [Fact]
    public void HeldKeySetsForwardAndNoKeyClearsIt()
    {
        scene.Frame("LeftArrow");
        Assert.True(scene.anim.GetBool("forward"));
        scene.Frame("-");
        Assert.False(scene.anim.GetBool("forward"));
    }

    [Theory]
    [InlineData("W", 10, 0)]
    [InlineData("DownArrow", 10, 180)]
    [InlineData("A", 10, 270)]
    [InlineData("RightArrow", 10, 90)]
    [InlineData("UpArrow+LeftArrow", 10, 0)]
    [InlineData("D", 5, 67.5)]
    public void DungeonKeysTurnToFixedHeadingsFirstKeyWinning(string keys, float rotationSpeed, float heading)
    {
        scene.walking.rotationSpeed = rotationSpeed;
        scene.Frame("O");
        // Starting from 45, every key is a real turn; at speed 5 the factor is 0.5, so D lands
        // halfway to 90, at 67.5.
        scene.player.transform.rotation = Quaternion.Euler(0, 45, 0);
        scene.Frame(keys);
        AssertYaw(heading, scene.player);
    }

    [Fact]
    public void FollowUpKeepsFacingAndSideKeysKeepTurning()
    {
        scene.walking.rotationSpeed = 5;
        scene.player.transform.rotation = Quaternion.Euler(0, 30, 0);
        scene.Frame("W");
        AssertYaw(30, scene.player);
        scene.Frame("D");
        AssertYaw(75, scene.player);
        scene.Frame("D");
        AssertYaw(120, scene.player);
        scene.Frame("A");
        AssertYaw(75, scene.player);
        scene.walking.rotationSpeed = 10;
        scene.Frame("S");
        AssertYaw(255, scene.player);
    }

    [Fact]
    public void CollisionsStopWalkingButFloorHitsDoNot()
    {
        // Frame sends collisions after Update, so they clear the flag that W set in the same
        // frame.
        scene.Frame("W+bump");
        Assert.False(scene.anim.GetBool("forward"));
        scene.Frame("W+hit=floor");
        Assert.True(scene.anim.GetBool("forward"));
        scene.Frame("W+hit=wall");
        Assert.False(scene.anim.GetBool("forward"));
    }

    [Fact]
    public void StartResetsSavedDungeonModeToFollow()
    {
        scene.Frame("O");
        scene.Send("Start");
        AssertMode(false);
    }

    [Fact]
    public void OSwitchesToTopDownAndPBack()
    {
        scene.Frame("O");
        AssertMode(true);
        scene.Frame("P");
        AssertMode(false);
    }

    [Fact]
    public void TopDownCameraIsLockedAboveThePlayerLookingDown()
    {
        scene.Frame("O");
        scene.player.transform.position = new Vector3(1, 0, 2);
        // This frame lets the camera script place the top camera 15 above (1, 0, 2), not at its
        // starting height of 10.
        scene.Frame("-");
        Assert.Equal("(1.00, 15.00, 2.00)", scene.top.transform.position.ToString());
        Assert.Equal(90, scene.top.transform.eulerAngles.x, 1);
    }

    [Fact]
    public void FollowCameraSwingsBehindThePlayerTheShortWayRound()
    {
        scene.cameraScript.cameraSpeed = 5;
        scene.player.transform.rotation = Quaternion.Euler(0, -20, 0);
        // Camera yaw 0, player 340: half the short 20-degree swing gives 350, and 5 back and 2 up
        // at that yaw is (-5 sin 350, 2, -5 cos 350), about (0.87, 2.00, -4.92).
        scene.Frame("-");
        AssertYaw(350, scene.follow);
        Assert.Equal("(0.87, 2.00, -4.92)", scene.follow.transform.position.ToString());
    }
}

/*
 * Checks the scene from Program.BuildScene by running whole frames of 0.02 s and asserting on
 * positions, velocities, trigger flags, texts and the scene LoadScene records. Each test rebuilds
 * the scene first, since Loop holds a single global scene. Buttons are pressed by calling
 * PlayerMove's methods directly, and positions are set by hand to force cases such as a fall below
 * the marker. The expected numbers follow from the fixed time step and the frame order in
 * Loop.Frame.
 */
using System;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Goes through Program.Frame rather than Loop.Frame, so the lower marker keeps following the
    /// camera.
    /// </summary>
    static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Program.Frame();
        }
    }

    static GameObject[] Platforms(PlayerMove game) => new[] { game.engel1, game.engel2, game.engel3, game.engel4 };

    [Fact]
    public void StartPlacesThePlayerAndThePlatforms()
    {
        PlayerMove game = Program.BuildScene();
        Assert.Equal(new Vector3(0, 0.61f), game.player.transform.position);
        Assert.Equal(2.523f, game.engel1.transform.position.x);
        GameObject[] platforms = Platforms(game);
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(3 * i + 3, platforms[i].transform.position.y);
            Assert.InRange(platforms[i].transform.position.x, -2.95f, 2.95f);
            Assert.True(platforms[i].GetComponent<BoxCollider>().isTrigger);
        }
    }

    [Fact]
    public void ButtonsSteerThePlayer()
    {
        PlayerMove game = Program.BuildScene();
        Rigidbody body = game.player.GetComponent<Rigidbody>();
        game.sagPress();
        // 0.6 is 10 steps of 0.02 s at speed 3, so the first of these 11 frames moves nothing.
        Run(11);
        Assert.Equal(0.6f, game.player.transform.position.x, 4);
        Run(50);
        // Another 50 frames at 0.06 per frame would reach 3.6, so x is expected to stop at 3.259.
        Assert.Equal(3.259f, game.player.transform.position.x);
        game.solPress();
        Run(1);
        Assert.Equal(3, body.velocity.x);
        game.sagBreak();
        Run(1);
        Assert.Equal(-3, body.velocity.x);
        game.solBreak();
        Run(1);
        Assert.Equal(0, body.velocity.x);
    }

    [Fact]
    public void PlatformsAreSolidOnlyBelowThePlayer()
    {
        PlayerMove game = Program.BuildScene();
        // At y 7 the platforms at 3 and 6 are below the player and those at 9 and 12 are above.
        game.player.transform.position = new Vector3(0, 7);
        Run(1);
        bool[] triggers = Array.ConvertAll(Platforms(game), p => p.GetComponent<BoxCollider>().isTrigger);
        Assert.Equal(new[] { false, false, true, true }, triggers);
    }

    [Theory]
    [InlineData("taban", 1)]
    [InlineData("Untagged", 0)]
    public void OnlyTabanBouncesAndScores(string groundTag, int score)
    {
        PlayerMove game = Program.BuildScene();
        // With the ground retagged to Untagged, the player is expected neither to rise above 3 nor
        // to score.
        GameObject.FindGameObjectWithTag("taban").tag = groundTag; // the ground, built first
        Run(50);
        Assert.Equal(score == 1, game.player.transform.position.y > 3);
        game.player.transform.position = new Vector3(0, -10);
        Run(1);
        Assert.Equal("SCORE=" + score, game.puanSon.text);
    }

    [Fact]
    public void PlatformsBelowTheMarkerMoveUp12()
    {
        PlayerMove game = Program.BuildScene();
        GameObject[] platforms = Platforms(game);
        for (int i = 0; i < 4; i++)
        {
            // Puts the platforms at y -4 to -7, below the marker near -3; moving each up 12 gives
            // 8 down to 5.
            platforms[i].transform.position = new Vector3(2, -4 - i);
        }
        Run(1);
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(8 - i, platforms[i].transform.position.y);
            Assert.InRange(platforms[i].transform.position.x, -2.77f, 0.7f);
        }
    }

    [Fact]
    public void FallingBelowTheMarkerEndsTheRun()
    {
        PlayerMove game = Program.BuildScene();
        Transform camera = GameObject.FindGameObjectWithTag("camera").transform;
        game.player.transform.position = new Vector3(0, -10);
        Run(3);
        Assert.Equal("GAME OVER", game.gameOver.text);
        Assert.Equal("SCORE=0", game.puanSon.text);
        Assert.Equal(0, game.speed);
        Assert.Equal(0, game.guc);
        float cameraY = camera.position.y;
        // 99 frames in all leave no scene loaded and 102 do, so AnaMenu loads after about 2 s of
        // Loop.time.
        Run(96);
        Assert.Equal(cameraY, camera.position.y);
        Assert.Null(Loop.loadedScene);
        Run(3);
        Assert.Equal("AnaMenu", Loop.loadedScene);
    }

    [Fact]
    public void CameraClimbsUntilGeldi()
    {
        Program.BuildScene();
        GameObject camera = GameObject.FindGameObjectWithTag("camera");
        Rigidbody body = camera.GetComponent<Rigidbody>();
        // The camera starts at y 0, and y 1 is 50 steps of 0.02 s at speed 1, so the first frame
        // does not move it.
        Run(51);
        Assert.Equal(1, camera.transform.position.y, 4);
        camera.GetComponent<KameraKontrol>().Geldi();
        Run(1);
        // The velocity is still 1 one frame after Geldi and 0 from the next frame on.
        Assert.Equal(1, body.velocity.y);
        Run(1);
        Assert.Equal(0, body.velocity.y);
        float cameraY = camera.transform.position.y;
        Run(10);
        Assert.Equal(cameraY, camera.transform.position.y);
    }
}

/*
 * Drives the example through Line with clicks, "pause", scene names or empty lines, each followed
 * by fifty frames, then checks the returned status or the live scene objects. Loading a scene
 * empties Engine.scene, so tag searches find only objects of the current scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Program;

//One class, as the engine's state is static: each test loads its scene first
public class GameTests
{
    /// <summary>
    /// Copies the ball template into play on the player; only game scenes have one, as throws is
    /// empty on the main screen.
    /// </summary>
    static void ThrowAtPlayer() => GameObject.Instantiate(tileManager.throws[0]).transform.position = player.transform.position;

    [Fact]
    public void ClickMovesThePlayerWithinSixAndIgnoresHighClicks()
    {
        Line("Game");
        Assert.Contains("x 3.0 ", Line("3 0"));
        // The camera stays at x 0, so "9 0" asks for 9, and the move is expected to stop at 6.
        Assert.Contains("x 6.0 ", Line("9 0"));
        Assert.Contains("x 6.0 ", Line("-9 20"));
    }

    [Fact]
    public void BallTakesALifeAndTheLastLifeEndsTheGame()
    {
        Line("Game");
        ThrowAtPlayer();
        Assert.Contains("life 4 ", Line(""));
        Assert.Null(GameObject.FindGameObjectWithTag("Throws"));
        player.GetComponent<Char>().life = 1;
        ThrowAtPlayer();
        Assert.StartsWith("Starting: ", Line(""));
    }

    [Fact]
    public void TouchedBrokenWindowScoresAndIsMended()
    {
        Line("Game");
        var window = GameObject.FindGameObjectWithTag("Broken");
        // The templates were removed from the scene, so any window found by tag is a live copy.
        window.transform.position = player.transform.position;
        Assert.Contains("score 5 ", Line(""));
        Assert.Equal("Fine", window.tag);
        Assert.False(window.transform.GetChild(0).GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void PauseStopsAllUntilPressedAgainAndMenuButtonsLoadTheirScene()
    {
        Line("Game");
        var paused = Line("pause");
        Assert.EndsWith(" paused", paused);
        // While paused, a further second changes nothing in the status.
        Assert.Equal(paused, Line(""));
        Assert.DoesNotContain("paused", Line("pause"));
        Line("pause");
        var menu = Line("Starting");
        Assert.StartsWith("Starting: ", menu);
        Assert.DoesNotContain("paused", menu);
    }

    [Fact]
    public void SixTilesStandWithTheNewestWellAboveThePlayer()
    {
        Line("Game");
        var tiles = tileManager.transform.Cast<Transform>().ToList();
        Assert.Equal(6, tiles.Count);
        Assert.True(tiles[5].position.y > player.transform.position.y + 30);
    }

    [Fact]
    public void AfterFiveSecondsOfGameABallFallsAndThePlatformSpeedsUp()
    {
        Line("Starting");
        // Six seconds on the main screen bring no speed-up and no ball.
        for (int i = 0; i < 5; i++) Line("");
        Assert.Contains("speed 10 ", Line(""));
        Assert.Null(GameObject.FindGameObjectWithTag("Throws"));
        Line("Game");
        for (int i = 0; i < 4; i++) Line("");
        Assert.Contains("speed 10.1 ", Line(""));
        Assert.Equal(-15, GameObject.FindGameObjectWithTag("Throws").GetComponent<MoveUp>().moveSpeed);
    }

    [Fact]
    public void BackgroundShowsOneOfItsSprites() => Assert.Matches("background (day|night)$", Line("Starting"));
}

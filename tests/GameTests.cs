using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test launches the game on the example's scene and runs its first frame.</summary>
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        System.Console.SetOut(output);
        Launch();
    }

    static void Launch()
    {
        MainGame.inGame = true;
        Engine.Load(BubbleScene.Build);
        Engine.Step();
    }

    static MainGame Game { get { return GameObject.Find("GameControl").GetComponent<MainGame>(); } }

    static List<GameObject> With<T>() where T : Component
    {
        return Engine.Objects.Where(g => g.GetComponent<T>() != null).ToList();
    }

    [Fact]
    public void StartShowsScoreZeroAndSpawnsRisingBubbles()
    {
        Assert.Equal("0", Game.scoreText.text);
        Assert.False(Game.gameOverCanvas.activeSelf);
        var first = Assert.Single(With<moveBubble>()).transform;
        Assert.InRange(first.position.x, -0.05f, 0.05f);
        Assert.InRange(first.position.y, -5.5f, -5.3f);
        Engine.Wait(1.4f);
        Assert.True(first.position.y > -4);
        Assert.Single(With<moveBubble>());
        Engine.Wait(0.1f);
        Assert.Equal(2, With<moveBubble>().Count);
    }

    [Fact]
    public void TapOnEmptySpaceMakesATrailerThatGoesAndPopsNothing()
    {
        Engine.Tap(400, 700);
        var trailer = Assert.Single(Engine.Objects, g => g.tag == "mouseTouch");
        Engine.Wait(0.28f);
        Assert.Contains(trailer, Engine.Objects);
        Engine.Step();
        Assert.DoesNotContain(trailer, Engine.Objects);
        Assert.Equal("0", Game.scoreText.text);
        Engine.Wait(6);
        Engine.Tap(400, 700);
        Assert.DoesNotContain(Engine.Objects, g => g.tag == "mouseTouch");
    }

    [Fact]
    public void LostBubbleEndsTheGameAndSavesOnlyABeatenBest()
    {
        PlayerPrefs.SetInt("hiScore", 3);
        Engine.Wait(6);
        Assert.True(Game.gameOverCanvas.activeSelf);
        Assert.Equal("0", Game.finalScoreText.text);
        Assert.Equal("3", Game.bestScoreText.text);
        Assert.Equal(3, PlayerPrefs.GetInt("hiScore"));
        Assert.Contains("banner 320x50 at Top shown", output.ToString());
        Engine.Wait(2);
        Assert.Empty(With<moveBubble>());

        Launch();
        Game.gameObject.SendMessage("UpdateScore", 5);
        Engine.Wait(6);
        Assert.Equal("5", Game.bestScoreText.text);
        Assert.Equal(5, PlayerPrefs.GetInt("hiScore"));
    }

    [Fact]
    public void RestartButtonStartsANewGameKeepingTheBest()
    {
        PlayerPrefs.SetInt("hiScore", 4);
        Game.gameObject.SendMessage("UpdateScore", 2);
        Engine.Wait(6);
        BubbleScene.Command("restart");
        Assert.Equal("0", Game.scoreText.text);
        Assert.False(Game.gameOverCanvas.activeSelf);
        Assert.Single(With<moveBubble>());
        Assert.Equal(4, PlayerPrefs.GetInt("hiScore"));
    }

    [Fact]
    public void CanvasButtonsOpenTheirPagesOnlyWhileShownAndBackQuits()
    {
        BubbleScene.Command("more");
        Assert.DoesNotContain("open", output.ToString());
        Engine.Wait(6);
        BubbleScene.Command("more");
        BubbleScene.Command("rate");
        Assert.Contains("open https://play.google.com/store/apps/developer?", output.ToString());
        Assert.Contains("open https://play.google.com/store/apps/details?", output.ToString());
        BubbleScene.Command("back");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void WallsStandOnTheScreenEdgesAndTheBackgroundShowsItsFirstPattern()
    {
        Assert.Equal(-3, GameObject.Find("leftWall").transform.position.x, 3);
        Assert.Equal(3, GameObject.Find("rightWall").transform.position.x, 3);
        Assert.Equal(5, GameObject.Find("topWall").transform.position.y, 3);
        Assert.Equal("pattern1", GameObject.Find("background").GetComponent<SpriteRenderer>().sprite.name);
    }
}

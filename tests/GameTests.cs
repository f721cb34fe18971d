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
        // Output is redirected before launch, so lines printed while the scene starts are captured
        // too.
        System.Console.SetOut(output);
        Launch();
    }

    static void Launch()
    {
        // A static field, which a scene load does not reset, so it is set before each load.
        MainGame.inGame = true;
        // A fixed seed makes spawn positions and colours repeat from run to run.
        UnityEngine.Random.seed = 1;
        Engine.Load(BubbleScene.Build);
        Engine.Step();
    }

    static MainGame Game { get { return GameObject.Find("GameControl").GetComponent<MainGame>(); } }

    static List<GameObject> With<T>() where T : Component
    {
        return Engine.Objects.Where(g => g.GetComponent<T>() != null).ToList();
    }

    static List<GameObject> Bubbles()
    {
        // GetComponent<MonoBehaviour> gives the first behaviour, which on a bubble is the one move
        // component Build adds.
        return Engine.Objects.Where(g => g.GetComponent<MonoBehaviour>() is moveBubble or middleBubbleMove or littleBubbleMove).ToList();
    }

    static string Colour(GameObject bubble)
    {
        return bubble.GetComponent<SpriteRenderer>().sprite.name;
    }

    /// <summary>Taps where the example's look command would aim.</summary>
    static void Tap(GameObject bubble)
    {
        var pixel = BubbleScene.Pixel(bubble.transform.position);
        BubbleScene.Command("tap " + pixel.x + " " + pixel.y);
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
        // The second large bubble arrives between these checks, around the 1.5 s bubbleWaitTime.
        Assert.Equal(2, With<moveBubble>().Count);
    }

    [Fact]
    public void TapOnEmptySpaceMakesATrailerThatGoesAndPopsNothing()
    {
        Engine.Tap(400, 700);
        var trailer = Assert.Single(Engine.Objects, g => g.tag == "mouseTouch");
        // 0.28 s is 14 frames: the trailer outlives them and is gone after the 15th.
        Engine.Wait(0.28f);
        Assert.Contains(trailer, Engine.Objects);
        Engine.Step();
        Assert.DoesNotContain(trailer, Engine.Objects);
        Assert.Equal("0", Game.scoreText.text);
        // Six seconds ends the game, as the next test checks, after which taps make no trailer.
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
        // The stored best of 3 beats the final 0, so it is shown and kept.
        Assert.Equal("0", Game.finalScoreText.text);
        Assert.Equal("3", Game.bestScoreText.text);
        Assert.Equal(3, PlayerPrefs.GetInt("hiScore"));
        Assert.Contains("banner 320x50 at Top shown", output.ToString());
        Engine.Wait(2);
        Assert.Empty(With<moveBubble>());

        Launch();
        // A score of 5 beats the stored 3, so the second game over saves it.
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
        // Before game over the canvas is hidden, so Press opens nothing.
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
        // Half the screen width in world units is 5 × 480 / 800 = 3; half the height is the camera
        // size, 5.
        Assert.Equal(-3, GameObject.Find("leftWall").transform.position.x, 3);
        Assert.Equal(3, GameObject.Find("rightWall").transform.position.x, 3);
        Assert.Equal(5, GameObject.Find("topWall").transform.position.y, 3);
        Assert.Equal("pattern1", GameObject.Find("background").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void PoppingALargeBubbleScoresSplashesItsColourAndSplitsIt()
    {
        Engine.Wait(0.4f);
        var bubble = Assert.Single(Bubbles());
        Tap(bubble);
        // By the end of the tap command's two frames no trailer remains.
        Assert.Equal("1", Game.scoreText.text);
        Assert.DoesNotContain(Engine.Objects, g => g.tag == "mouseTouch");
        var ink = Assert.Single(With<destroyHimself>()).GetComponent<ParticleSystem>().startColor;
        // The splash keeps the ink's colour at the 0.8 alpha Build gives inkSplash.
        Assert.Equal(new Color(ink.r, ink.g, ink.b, 0.8f), Assert.Single(With<inkSpashColor>()).GetComponent<SpriteRenderer>().color);
        Assert.Equal(ink, Assert.Single(With<shockWaveColor>()).GetComponent<SpriteRenderer>().color);
        var middles = With<middleBubbleMove>();
        Assert.Equal(new[] { Colour(bubble), Colour(bubble) }, middles.Select(Colour));
        Assert.Equal(middles, Bubbles());
        // 0.98 s is 49 frames; the shock wave's one-second timer from shockWaveColor.Start ends on
        // the frame after.
        Engine.Wait(0.98f);
        Assert.Single(With<shockWaveColor>());
        Engine.Step();
        Assert.Empty(With<shockWaveColor>());
    }

    [Fact]
    public void PoppingMiddleBubblesSplitsThemAndALittleOneOnlyScores()
    {
        Engine.Wait(0.4f);
        Tap(Assert.Single(Bubbles()));
        var middle = With<middleBubbleMove>()[0];
        Tap(middle);
        Tap(With<middleBubbleMove>()[0]);
        Assert.Equal("3", Game.scoreText.text);
        var littles = With<littleBubbleMove>();
        // Three pops so far; the two middles split into four littles of the same colour.
        Assert.Equal(Enumerable.Repeat(Colour(middle), 4), littles.Select(Colour));
        Assert.Equal(littles, Bubbles());
        Tap(littles[0]);
        Assert.Equal("4", Game.scoreText.text);
        // A little bubble splits into nothing: four become three.
        Assert.Equal(3, Bubbles().Count);
    }

    [Fact]
    public void SevenSameColourPopsGiveTheComboAndFourteenThe4xCombo()
    {
        Engine.Wait(0.4f);
        var bubble = Bubbles()[0];
        // The colour as an index into spriteImage, the form comboCheck takes.
        int colour = System.Array.IndexOf(bubble.GetComponent<moveBubble>().spriteImage, bubble.GetComponent<SpriteRenderer>().sprite);
        // Seven taps pop the whole family, one large, two middle and four little, all one colour;
        // 13 is the seven single points plus what the combo adds.
        for (int pop = 0; pop < 7; pop++)
            Tap(Bubbles()[0]);
        Assert.Empty(Bubbles());
        Assert.Equal("13", Game.scoreText.text);
        Assert.Single(Engine.Objects, g => g.name == "combo(Clone)");
        Assert.Contains("sound combo", output.ToString());

        for (int pop = 0; pop < 7; pop++)
            Game.gameObject.SendMessage("comboCheck", colour);
        Assert.Equal("25", Game.scoreText.text);
        Assert.Single(Engine.Objects, g => g.name == "combo4x(Clone)");
        Assert.Single(With<comboBigParticle>());

        // Another colour between two runs of six breaks the count, so nothing is added.
        foreach (int next in Enumerable.Repeat(colour, 6).Append(colour + 1).Concat(Enumerable.Repeat(colour, 6)))
            Game.gameObject.SendMessage("comboCheck", next);
        Assert.Equal("25", Game.scoreText.text);
    }
}

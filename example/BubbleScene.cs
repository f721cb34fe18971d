// The host's part: the game's scene as its scene file would hold it, with placeholder sprites and
// clips (names only), and the commands that stand for touches, the back key and the canvas buttons.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class BubbleScene
{
    /// <summary>
    /// Placeholder sprite names for the bubbles; Sprites makes one named sprite per entry, so this
    /// order is the order of each bubble's spriteImage array, and Look prints these names as the
    /// colour.
    /// </summary>
    static readonly string[] colours = { "green", "orange", "pink", "purple", "red", "blue" };

    /// <summary>
    /// Run by Engine.Load, which clears the scene first and sends Awake afterwards, and run again
    /// on each reload; objects made with Engine.Prefab are templates kept out of the scene, while
    /// those made with new GameObject are live at once.
    /// </summary>
    public static void Build()
    {
        // The tag lets Camera.main find this camera; an orthographic size of 5 gives the screen 10
        // world units of height, which Pixel depends on.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>().orthographicSize = 5;

        var shockWave = Engine.Prefab("shockWave");
        shockWave.AddComponent<SpriteRenderer>();
        shockWave.AddComponent<shockWaveColor>();
        var inkParticle = Particles("inkParticle");
        // The field names the template's own ParticleSystem; Instantiate redirects such references
        // to the clone's component, so each copy drives its own particles.
        inkParticle.AddComponent<destroyHimself>().ExplosionParticle = inkParticle.GetComponent<ParticleSystem>();
        var inkSplash = Splash("inkSplash");
        var bigSplash = inkSplash.AddComponent<inkSpashColor>();
        bigSplash.inkAlpha = 0.8f;
        bigSplash.inkSplashImage = Sprites("splash1", "splash2", "splash3");
        bigSplash.popSound = new AudioClip { name = "pop" };
        var midSplash = Splash("midInkSplash");
        var smallSplash = midSplash.AddComponent<midInkSplash>();
        smallSplash.inkAlpha = bigSplash.inkAlpha;
        smallSplash.inkSplashImage = bigSplash.inkSplashImage;
        smallSplash.popSound = bigSplash.popSound;

        // Radii of 0.2, 0.35 and 0.5 world units; the two larger templates are then handed the
        // next size down through littleBubbles and middleBubbles.
        var little = Bubble("littleBubble", 0.2f);
        var littleMove = little.AddComponent<littleBubbleMove>();
        littleMove.spriteImage = Sprites(colours);
        littleMove.shockWave = shockWave;
        littleMove.inkParticle = inkParticle;
        littleMove.inkSplash = midSplash;
        var middle = Bubble("middleBubble", 0.35f);
        var middleMove = middle.AddComponent<middleBubbleMove>();
        middleMove.spriteImage = Sprites(colours);
        middleMove.shockWave = shockWave;
        middleMove.littleBubbles = little;
        middleMove.inkParticle = inkParticle;
        middleMove.inkSplash = midSplash;
        var bubble = Bubble("bubble", 0.5f);
        var bubbleMove = bubble.AddComponent<moveBubble>();
        bubbleMove.spriteImage = Sprites(colours);
        bubbleMove.inkParticle = inkParticle;
        bubbleMove.middleBubbles = middle;
        bubbleMove.inkSplash = inkSplash;
        bubbleMove.shockWave = shockWave;

        var trailer = Engine.Prefab("mouseTrailer");
        trailer.tag = "mouseTouch";
        // A trigger circle without a body: the engine's Physics only reports pairs where one
        // circle is a trigger and one has a Rigidbody2D, so the trailer meets bubbles but not
        // other trailers.
        var touch = trailer.AddComponent<Collider2D>();
        touch.radius = 0.2f;
        touch.isTrigger = true;
        var combo = Engine.Prefab("combo");
        combo.AddComponent<comboDestroy>();
        var combo4x = Engine.Prefab("combo4x");
        combo4x.AddComponent<comboDestroy>();
        var burst = Particles("comboBigParticle");
        burst.AddComponent<comboBigParticle>().ExplosionParticle = burst.GetComponent<ParticleSystem>();

        new GameObject("leftWall").AddComponent<leftWall>();
        new GameObject("rightWall").AddComponent<rightWall>();
        new GameObject("topWall").AddComponent<topWall>();
        var background = new GameObject("background");
        background.AddComponent<SpriteRenderer>();
        background.AddComponent<changePattern>().patternImage = Sprites("pattern1", "pattern2", "pattern3");

        var control = new GameObject("GameControl");
        control.AddComponent<AudioSource>();
        var game = control.AddComponent<MainGame>();
        game.comboObj = combo;
        game.combo4xObj = combo4x;
        game.comboBigParticle = burst;
        game.gameOverSound = new AudioClip { name = "gameOver" };
        game.comboSound = new AudioClip { name = "combo" };
        game.combo4xSound = new AudioClip { name = "combo4x" };
        // A plain active object; Press finds it with GameObject.Find, which skips inactive
        // objects, so a hidden canvas blocks the buttons.
        game.gameOverCanvas = new GameObject("gameOverCanvas");
        game.scoreText = new GameObject("scoreText").AddComponent<Text>();
        game.finalScoreText = new GameObject("finalScoreText").AddComponent<Text>();
        game.bestScoreText = new GameObject("bestScoreText").AddComponent<Text>();
        game.playButton = new GameObject("playButton");
        game.bubbleObj = bubble;
        game.bubbleWaitTime = 1.5f;
        game.mouseTrailer = trailer;
    }

    static Sprite[] Sprites(params string[] names)
    {
        return names.Select(name => new Sprite { name = name }).ToArray();
    }

    static GameObject Particles(string name)
    {
        var particles = Engine.Prefab(name);
        particles.AddComponent<ParticleSystem>();
        particles.AddComponent<Renderer>();
        return particles;
    }

    static GameObject Splash(string name)
    {
        var splash = Engine.Prefab(name);
        splash.AddComponent<SpriteRenderer>();
        splash.AddComponent<AudioSource>();
        return splash;
    }

    static GameObject Bubble(string name, float radius)
    {
        var bubble = Engine.Prefab(name);
        // The sprite's half-size equals the radius, so its bounds match the collider below.
        bubble.AddComponent<SpriteRenderer>().bounds.extents = new Vector3(radius, radius, 0);
        // Against the engine's gravity this takes 9.81 × 0.35 × 0.02 ≈ 0.069 units per second off
        // the vertical velocity each frame.
        bubble.AddComponent<Rigidbody2D>().gravityScale = 0.35f;
        bubble.AddComponent<Collider2D>().radius = radius;
        return bubble;
    }

    /// <summary>The screen pixel of a world point, for the camera at the origin.</summary>
    public static Vector2 Pixel(Vector3 world)
    {
        // Pixels per world unit: 800 / (2 × 5) = 80 on the 480 by 800 screen, so world (1, -2)
        // maps to (240 + 80, 400 - 160) = (320, 240).
        float unit = Screen.height / (2 * Camera.main.orthographicSize);
        return new Vector2((float)Math.Round(Screen.width / 2 + world.x * unit), (float)Math.Round(Screen.height / 2 + world.y * unit));
    }

    public static void Command(string line)
    {
        // Runs of spaces are dropped; an empty line leaves no words, so FirstOrDefault gives null
        // and falls to the default case.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case "wait": Engine.Wait(Number(words[1])); break;
                // Engine.Tap runs one frame with the button down, then one more frame runs with it
                // up, so a tap advances two frames.
                case "tap": Engine.Tap(Number(words[1]), Number(words[2])); Engine.Step(); break;
                case "look": Look(); break;
                case "back": Engine.Press(KeyCode.Escape); break;
                case "restart": Press("reStartGame"); break;
                case "more": Press("moreGames"); break;
                case "rate": Press("rateGame"); break;
                default: throw new FormatException();
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
        {
            // Reached for an unknown command, a number float.Parse rejects or too few words; other
            // exceptions pass through.
            Console.WriteLine("commands: wait S, tap X Y, look, back, restart, more, rate");
        }
        // Printed after every command, a rejected one included; final and best only while the
        // game-over canvas is active.
        var game = GameObject.Find("GameControl").GetComponent<MainGame>();
        Console.WriteLine("score " + game.scoreText.text);
        if (game.gameOverCanvas.activeSelf)
            Console.WriteLine("final " + game.finalScoreText.text + " best " + game.bestScoreText.text);
    }

    /// <summary>A button of the game-over canvas: it works only while the canvas is shown. The
    /// frame of the press is run, then one more, for a reloaded scene to start.</summary>
    static void Press(string method)
    {
        if (GameObject.Find("gameOverCanvas") == null)
        {
            Console.WriteLine("the game-over canvas is hidden");
            return;
        }
        GameObject.Find("GameControl").SendMessage(method);
        // LoadLevel only marks a reload, done at the end of this Step; Engine.Load sends Awake
        // only, so the next Step is the one that runs Start.
        Engine.Step();
        Engine.Step();
    }

    static float Number(string word)
    {
        // Invariant culture, so "1.5" reads as one and a half whatever the machine's locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void Look()
    {
        foreach (var g in Engine.Objects)
        {
            // A bubble is classed by which move component it carries, large checked first; objects
            // with none, such as splashes and walls, are skipped.
            string size = g.GetComponent<moveBubble>() != null ? "large" : g.GetComponent<middleBubbleMove>() != null ? "middle" : g.GetComponent<littleBubbleMove>() != null ? "little" : null;
            if (size == null)
                continue;
            var pixel = Pixel(g.transform.position);
            // One line per bubble, such as "large green at 240 368", in the same pixels a tap
            // command takes.
            Console.WriteLine(size + " " + g.GetComponent<SpriteRenderer>().sprite.name + " at " + pixel.x + " " + pixel.y);
        }
    }
}

// The start: does the host's part. It builds the scenes that the scripts load, with the scripts
// attached and wired and blank placeholder art, and plays frames from commands on standard input.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Main calls Start, prints the active objects with Show, then hands each input line to Play and
/// prints again, stopping at end of input or once Application.quitting has run the handler that
/// sets quit. Start must run first: it fills the 90 card sprites that Game passes to its script,
/// registers the three scene builders under the names given to SceneManager.LoadScene, loads Menu
/// and runs one frame. Each builder runs inside LoadScene after the unkept objects of the previous
/// scene are destroyed, and it fills script fields with objects it makes through Make and Button.
/// The tests call Start and Play directly.
/// </summary>
public static class Program
{
    /// <summary>
    /// These are created once and shared: every Button puts the same two instances on its renderer
    /// and its Buttons script, so the renderer's first sprite is the script's resting sprite.
    /// </summary>
    static readonly Sprite button = Art("button");
    static readonly Sprite button_press = Art("button_press");
    /// <summary>
    /// Start fills this: index i holds colours[i / 15] followed by i % 15, so 37 gives yellow7, and
    /// 90 entries make six colours of 15 cards.
    /// </summary>
    static readonly Sprite[] spriteImage = new Sprite[90];
    static readonly string[] colours = { "red", "orange", "yellow", "green", "blue", "purple" };

    static void Main()
    {
        bool quit = false;
        // Application.Quit raises this event; the flag ends the loop and also skips the snapshot
        // after the command that quit.
        Application.quitting += () => quit = true;
        Start();
        Show();
        string command;
        while (!quit && (command = Console.ReadLine()) != null)
        {
            Play(command);
            if (!quit)
            {
                Show();
            }
        }
    }

    public static void Start()
    {
        for (int i = 0; i < spriteImage.Length; i++)
        {
            spriteImage[i] = Art(colours[i / 15] + i % 15);
        }
        // These are registered before LoadScene, which looks the builder up by name; calling Start
        // again, as each test does, overwrites these entries and remakes the sprites.
        SceneManager.scenes["Menu"] = Menu;
        SceneManager.scenes["HowTo"] = HowTo;
        SceneManager.scenes["Game"] = Game;
        SceneManager.LoadScene("Menu");
        PlayerLoop.Frame();
    }

    // click NAME, press NAME, release, key Escape, wait N.
    public static void Play(string command)
    {
        // Splitting into at most two parts keeps a name with spaces whole: click Music On gives
        // click and Music On.
        string[] words = command.Split(' ', 2);
        string argument = words.Length > 1 ? words[1] : "";
        // Every command except wait runs exactly one frame after its input; wait N runs N frames,
        // and none for 0 or less.
        int frames = 1;
        switch (words[0])
        {
            case "click":
                // Find sees only active objects, so an unknown or hidden name gives null and the
                // press reaches nothing; a click presses and releases before its frame runs.
                PlayerLoop.MouseDown(GameObject.Find(argument));
                PlayerLoop.MouseUp();
                break;
            case "press":
                PlayerLoop.MouseDown(GameObject.Find(argument));
                break;
            case "release":
                PlayerLoop.MouseUp();
                break;
            case "key":
                PlayerLoop.KeyDown((KeyCode)Enum.Parse(typeof(KeyCode), argument));
                break;
            case "wait":
                frames = int.Parse(argument);
                break;
            // An unknown word, or an empty line, prints the help and runs no frame.
            default:
                Console.WriteLine("commands: click NAME, press NAME, release, key Escape, wait N");
                return;
        }
        for (int i = 0; i < frames; i++)
        {
            PlayerLoop.Frame();
        }
    }

    static void Show()
    {
        foreach (GameObject gameObject in GameObject.all)
        {
            if (!gameObject.activeInHierarchy)
            {
                continue;
            }
            string line = gameObject.name;
            SpriteRenderer spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
            Renderer renderer = gameObject.GetComponent<Renderer>();
            Text text = gameObject.GetComponent<Text>();
            // A SpriteRenderer is also a Renderer, so it is tested first; otherwise
            // GetComponent<Renderer> would return it and print the material colour instead of the
            // sprite name.
            if (spriteRenderer)
            {
                line += " [" + spriteRenderer.sprite.name + "]";
            }
            else if (renderer)
            {
                line += " " + renderer.material.color;
            }
            if (text)
            {
                line += " \"" + text.text + "\"";
            }
            // Position and turn print only when nonzero, e.g. a bar at -1.2 prints x=-1.20.
            if (gameObject.transform.position.x != 0)
            {
                line += " x=" + gameObject.transform.position.x.ToString("F2");
            }
            if (gameObject.transform.eulerAngles.y != 0)
            {
                line += " turn=" + gameObject.transform.eulerAngles;
            }
            Console.WriteLine(line);
        }
        Console.WriteLine();
    }

    static Sprite Art(string name)
    {
        return new Sprite { name = name };
    }

    static GameObject Make(string name, Transform parent = null)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent;
        return gameObject;
    }

    static Buttons Button(string name, Transform parent = null)
    {
        GameObject gameObject = Make(name, parent);
        gameObject.AddComponent<SpriteRenderer>().sprite = button;
        Buttons buttons = gameObject.AddComponent<Buttons>();
        buttons.button = button;
        buttons.button_press = button_press;
        return buttons;
    }

    static void Menu()
    {
        GameObject clickAudio = Make("Click Audio");
        clickAudio.tag = "Audio";
        clickAudio.AddComponent<AudioSource>();
        clickAudio.AddComponent<DontDestroy>();
        GameObject maxScore = Make("Max Score");
        maxScore.AddComponent<Text>();
        maxScore.AddComponent<MaxScore>();
        Button("Play");
        Button("HowTo");
        Buttons music = Button("Music");
        music.music_on = Make("Music On", music.transform);
        music.music_on.AddComponent<SpriteRenderer>().sprite = Art("music_on");
        music.music_off = Make("Music Off", music.transform);
        music.music_off.AddComponent<SpriteRenderer>().sprite = Art("music_off");
        Button("Reset").Score = maxScore;
        Button("Ads");
        Button("VK");
        Make("Button_GooglePlay").AddComponent<Button_GooglePlay>();
        Make("ExitApp").AddComponent<ExitApp>();
        Make("ADS").AddComponent<ADS>();
        GameObject cube = Make("Cube");
        cube.AddComponent<Renderer>();
        // The tests expect the cube to turn by speedRotate degrees over one second.
        cube.AddComponent<CubeRotate>().speedRotate = 45;
        cube.AddComponent<RandCol>();
    }

    static void HowTo()
    {
        Button("Close");
    }

    static void Game()
    {
        GameObject mainCard = Make("Main Card");
        SpriteRenderer mainImage = mainCard.AddComponent<SpriteRenderer>();
        mainCard.AddComponent<RandImage>().main = true;
        GameScript gameScript = mainCard.AddComponent<GameScript>();
        gameScript.mainImage = mainImage;
        gameScript.spriteImage = spriteImage;
        gameScript.image = new SpriteRenderer[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject card = Make("Card " + (i + 1));
            gameScript.image[i] = card.AddComponent<SpriteRenderer>();
            card.AddComponent<RightOne>().MainImage = mainImage;
        }
        gameScript.score = Make("Score").AddComponent<Text>();
        gameScript.score.text = "0";
        GameObject timerBar = Make("Timer Bar");
        Timer timer = timerBar.AddComponent<Timer>();
        timer.mCube = mainCard;
        // The tests expect the bar to move left by speed units per second at the start, e.g. to
        // -1.2 after two thirds of a second.
        timer.speed = 1.8f;
        timer.defCol = new Color(0.2f, 0.8f, 0.2f, 1);
        timer.col = new Color(0.9f, 0.1f, 0.1f, 1);
        timerBar.AddComponent<Renderer>().material.color = timer.defCol;
        gameScript.PanelGameOver = Make("PanelGameOver");
        // An AudioSource plays on Awake unless muted, and Awake reaches only active objects, so
        // this sound comes on the first frame after the panel is shown.
        gameScript.PanelGameOver.AddComponent<AudioSource>().playOnAwake = true;
        Button("Replay", gameScript.PanelGameOver.transform);
        Button("Home", gameScript.PanelGameOver.transform);
        // The panel is deactivated after its buttons are parented, so Replay and Home stay hidden
        // from Find until it is shown.
        gameScript.PanelGameOver.SetActive(false);
        timer.PanelPause = Make("PanelPause");
        Button("BackPause", timer.PanelPause.transform).Timer = timerBar;
        Button("HomePause", timer.PanelPause.transform).Timer = timerBar;
        timer.PanelPause.SetActive(false);
    }
}

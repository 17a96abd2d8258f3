/*
 * Drives the game through Program.Start and Program.Play, the same calls the console host makes.
 * The constructor sends console output into a new StringWriter and seeds the static prefs, so each
 * test starts with a best score of 3 and sound on. The checks then read printed lines through
 * Lines and object presence through GameObject.Find, which sees only active, undestroyed objects.
 * They also read shown sprite names, texts and PlayerPrefs. Card turns the four dealt sprites into
 * a click on a matching or non-matching card.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on the Menu, as the example does, and plays it as a player would.
public class GameTests
{
    readonly StringWriter output = new StringWriter();
    static readonly string[] cards = { "Card 1", "Card 2", "Card 3", "Card 4" };

    public GameTests()
    {
        Console.SetOut(output);
        // This is reset because the Theory below changes it and the setting is static.
        Application.targetFrameRate = 60;
        PlayerPrefs.SetInt("Score", 3);
        PlayerPrefs.SetString("Music", "yes");
        Program.Start();
    }

    static void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Play(command);
        }
    }

    string[] Lines(string start)
    {
        // Trim removes a trailing carriage return where WriteLine ends lines with CR LF; matching
        // is by prefix, so Lines("sound: ") counts every sound.
        return output.ToString().Split('\n').Select(line => line.Trim()).Where(line => line.StartsWith(start)).ToArray();
    }

    static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    static string Shown(string name)
    {
        // This throws NullReferenceException when NAME is absent or inactive, since Find then
        // gives null.
        return Find(name).GetComponent<SpriteRenderer>().sprite.name;
    }

    static string Text(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    // The card that matches the main card, or one that does not, found by its sprite.
    static string Card(bool matching)
    {
        // Example: a main card of red7 with cards red3, red7, red11 and red0 gives click Card 2
        // for true and click Card 1 for false; First throws if no card qualifies.
        return "click " + cards.First(card => (Shown(card) == Shown("Main Card")) == matching);
    }

    static float BarX()
    {
        return Find("Timer Bar").transform.position.x;
    }

    // The colour group of the card NAME, such as red for red7.
    static string Colour(string name)
    {
        // red7 gives red, and purple14 gives purple.
        return Shown(name).TrimEnd("0123456789".ToCharArray());
    }

    static void AssertDealtOneColour()
    {
        string[] shown = cards.Select(Shown).ToArray();
        // The four sprites must differ, share one colour and include the main card's sprite.
        Assert.Equal(4, shown.Distinct().Count());
        Assert.Single(cards.Select(Colour).Distinct());
        Assert.Contains(Shown("Main Card"), shown);
    }

    [Fact]
    public void MenuShowsBestScoreAndMusicIcon()
    {
        Assert.Equal("3", Text("Max Score"));
        Assert.NotNull(Find("Music On"));
        Assert.Null(Find("Music Off"));
        PlayerPrefs.SetString("Music", "no");
        Program.Start();
        Assert.Null(Find("Music On"));
        Assert.NotNull(Find("Music Off"));
    }

    [Fact]
    public void ButtonsLoadScenesWithAClick()
    {
        Play("click HowTo", "click Close", "click Play");
        Play(Card(false), "click Replay");
        Play(Card(false), "click Home");
        // Skip(1) drops the Menu load that the constructor's Start printed.
        Assert.Equal(new[] { "scene: HowTo", "scene: Menu", "scene: Game", "scene: Game", "scene: Menu" }, Lines("scene: ").Skip(1));
        Assert.Equal(5, Lines("sound: Click Audio").Length);
    }

    [Fact]
    public void ButtonShowsPressedSpriteWhilePressed()
    {
        Play("press Reset");
        Assert.Equal("button_press", Shown("Reset"));
        Play("release");
        Assert.Equal("button", Shown("Reset"));
    }

    [Fact]
    public void GameStartDealsFourCardsOfOneColour()
    {
        Play("click Play");
        AssertDealtOneColour();
        string[] colours = new string[100];
        for (int i = 0; i < colours.Length; i++)
        {
            colours[i] = Colour("Main Card");
            Play(Card(true));
        }
        // One hundred right picks are expected to show all six colours on the main card, which
        // rests on chance.
        Assert.Equal(6, colours.Distinct().Count());
    }

    [Fact]
    public void RightCardScoresDealsAgainAndResetsTheBar()
    {
        // Waiting first moves the bar, so the later check that it is back at 0 means something.
        Play("click Play", "wait 100");
        Play(Card(true));
        Assert.Equal("1", Text("Score"));
        Assert.Equal(2, Lines("sound: Click Audio").Length);
        AssertDealtOneColour();
        Assert.Equal(0, BarX());
        Assert.Equal(Find("Timer Bar").GetComponent<Timer>().defCol, Find("Timer Bar").GetComponent<Renderer>().material.color);
    }

    [Fact]
    public void WrongCardEndsTheGameAndSavesABetterScore()
    {
        Play("click Play");
        for (int i = 0; i < 4; i++)
        {
            Play(Card(true));
        }
        Play(Card(false));
        Assert.NotNull(Find("Replay"));
        Assert.Equal(4, PlayerPrefs.GetInt("Score"));
    }

    // The bar keeps to seconds, whatever the frame rate.
    [Theory]
    [InlineData(60)]
    [InlineData(30)]
    public void TimerBarTurnsColourThenRunsOut(int frameRate)
    {
        Application.targetFrameRate = frameRate;
        // The click Play frame plus frameRate * 2 / 3 - 1 waits make two thirds of a second: 40
        // frames at 60 or 20 at 30, so x = -1.8 * 2 / 3 = -1.2.
        Play("click Play", "wait " + (frameRate * 2 / 3 - 1));
        Timer timer = Find("Timer Bar").GetComponent<Timer>();
        Renderer bar = Find("Timer Bar").GetComponent<Renderer>();
        Assert.Equal(-timer.speed * 2 / 3, BarX(), 3);
        Assert.Equal(timer.defCol, bar.material.color);
        // A further third of a second brings the total to one second.
        Play("wait " + frameRate / 3);
        Assert.True(bar.material.color.r > timer.defCol.r);
        // After three more seconds the bar object is gone and the game-over panel is active.
        Play("wait " + frameRate * 3);
        Assert.Null(Find("Timer Bar"));
        Assert.NotNull(Find("PanelGameOver"));
    }

    [Fact]
    public void PauseStopsTheBarUntilBackPause()
    {
        // Escape is down only for the frame after the one that started the game.
        Play("click Play", "key Escape");
        float x = BarX();
        Play("wait 10");
        Assert.NotNull(Find("BackPause"));
        Assert.Equal(x, BarX());
        Play("click BackPause", "wait 10");
        Assert.Null(Find("PanelPause"));
        Assert.True(BarX() < x);
        Play("key Escape", "click HomePause");
        Assert.NotNull(Find("Max Score"));
    }

    [Fact]
    public void MusicSwitchesSoundAndIcons()
    {
        Play("click Music");
        Assert.Equal("no", PlayerPrefs.GetString("Music"));
        Assert.NotNull(Find("Music Off"));
        Assert.Null(Find("Music On"));
        Play("click Music");
        Assert.Equal("yes", PlayerPrefs.GetString("Music"));
        Assert.NotNull(Find("Music On"));
        Assert.Null(Find("Music Off"));
    }

    [Fact]
    public void ResetShowsZeroAtOnce()
    {
        Play("click Reset");
        Assert.Equal(0, PlayerPrefs.GetInt("Score"));
        Assert.Equal("0", Text("Max Score"));
    }

    [Fact]
    public void LinksOpenTheirPages()
    {
        Play("click Ads", "click VK", "click Button_GooglePlay");
        Assert.Equal(new[]
        {
            "url: https://play.google.com/store/apps/details?id=com.example.studio",
            "url: https://vk.com/example_studio",
            "url: http://www.ph4.ru/fonts_fonts.php?l=rus&fn=light"
        }, Lines("url: "));
    }

    [Fact]
    public void EscapeOnMenuQuits()
    {
        Play("key Escape");
        Assert.Single(Lines("quit"));
    }

    [Fact]
    public void OneSoundObjectBackOnMenu()
    {
        Play("click HowTo");
        Assert.NotNull(Find("Click Audio"));
        Play("click Close");
        // Menu makes a new Click Audio each time it loads, yet only one Audio-tagged object may be
        // active afterwards.
        Assert.Single(GameObject.FindGameObjectsWithTag("Audio"));
    }

    [Fact]
    public void AdServiceStartsWithTheGameId()
    {
        Assert.Equal(new[] { "ads initialized: YOUR_UNITY_ADS_GAME_ID" }, Lines("ads initialized"));
    }

    [Fact]
    public void CubeTurnsAboutUpWithRandomColour()
    {
        float before = Find("Cube").transform.eulerAngles.y;
        Play("wait 60");
        // 60 frames at the default 60 per second are one second, so the turn should equal
        // speedRotate to two decimals.
        Assert.Equal(Find("Cube").GetComponent<CubeRotate>().speedRotate, Find("Cube").transform.eulerAngles.y - before, 2);
        Color color = Find("Cube").GetComponent<Renderer>().material.color;
        Assert.All(new[] { color.r, color.g, color.b }, channel => Assert.InRange(channel, 0.1f, 1f));
    }

    [Fact]
    public void GameOverNeverLowersTheBestScoreAndIgnoresClicks()
    {
        Play("click Play");
        Play(Card(false), "wait 1");
        Assert.Equal(3, PlayerPrefs.GetInt("Score"));
        // Clearing the output means the last check proves that the later clicks and frame printed
        // nothing at all.
        output.GetStringBuilder().Clear();
        Play(Card(true), Card(false), "wait 1");
        Assert.Equal("0", Text("Score"));
        Assert.Equal("", output.ToString());
    }

    [Fact]
    public void SoundOffSilencesClicksAndGameOver()
    {
        PlayerPrefs.SetString("Music", "no");
        Play("click Play");
        Play(Card(true));
        Play(Card(false), "wait 1");
        Assert.Empty(Lines("sound: "));
    }

    [Fact]
    public void BarSpeedStepsAtScores5_10_15_20()
    {
        Play("click Play");
        float speed = Find("Timer Bar").GetComponent<Timer>().speed;
        for (int count = 0; count <= 20; count++)
        {
            float x = BarX();
            Play("wait 1");
            // Before this frame the score equals count, one right card per loop; e.g. count 12
            // expects a step of 1.8 * 1.7 / 60 = 0.051.
            float factor = count < 5 ? 1f : count < 10 ? 1.3f : count < 15 ? 1.7f : count < 20 ? 2f : 2.2f;
            Assert.Equal(speed * factor * Time.deltaTime, x - BarX(), 4);
            Play(Card(true));
        }
    }

    [Fact]
    public void AdShownAboutOneLossInThree()
    {
        Play("click Play");
        for (int i = 0; i < 300; i++)
        {
            Play(Card(false), "click Replay");
        }
        // 300 losses with an ad about one time in three should give near 100; the range allows for
        // chance.
        Assert.InRange(Lines("ad shown").Length, 60, 140);
    }
}

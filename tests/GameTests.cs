/*
 * Plays the game through the host's text commands and checks scene names, texts, sounds and stored
 * settings. Each test begins at TitleScene through the Play constructor. Won and Lost check a
 * result text, wait past the 3 s pause for the return to TransitionScene, and read the lives and
 * wins kept in PlayerPrefs. Tests run one at a time because the engine and PlayerPrefs are static
 * and shared by all of them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Every test starts at the title, as the program does, and plays typed commands through the host.</summary>
public abstract class Play
{
    protected Play()
    {
        // xUnit makes a new instance for each test, so every test begins with a fresh title load
        // and whatever the title sets in PlayerPrefs.
        Host.Start();
    }

    protected static void Run(params string[] lines)
    {
        foreach (var line in lines)
            Host.Run(line);
    }

    protected static void Tap(string name, int times)
    {
        for (int i = 0; i < times; i++)
            Host.Run("tap " + name);
    }

    /// <summary>
    /// A missing object gives null from Find, so reading its component throws.
    /// </summary>
    protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static string Said(string name) => Get<Text>(name).text;

    /// <summary>The game's result shows, then 3 s later it counts in PlayerPrefs and TransitionScene loads.</summary>
    protected static void Won(string resultName = "Result")
    {
        Assert.Equal("You Win", Said(resultName));
        // 3.1 s is 155 frames, just past the 3 s pause.
        Run("wait 3.1");
        Assert.Equal("TransitionScene", Engine.Scene);
        // One win and 3 lives hold because the title has just reset them for this test, as the
        // first test shows.
        Assert.Equal(1, PlayerPrefs.GetInt("Games Completed"));
        Assert.Equal(3, PlayerPrefs.GetInt("Lives"));
    }

    protected static void Lost(string resultName)
    {
        Assert.Equal("You Lose", Said(resultName));
        Run("wait 3.1");
        Assert.Equal("TransitionScene", Engine.Scene);
        Assert.Equal(2, PlayerPrefs.GetInt("Lives"));
    }
}

public class Jobs : Play
{
    [Fact]
    public void TitleStartsARunBlinksAndATouchLoadsTheTransition()
    {
        PlayerPrefs.SetInt("Lives", 0);
        Host.Start();
        // Forty single frames cover 0.8 s of the start text's blinking, and both a fully clear and
        // a fully solid alpha must show among them.
        var alphas = Enumerable.Range(0, 40).Select(_ => { Run("wait 0.02"); return Get<Text>("Start").color.a; }).ToList();
        Assert.Equal(3, PlayerPrefs.GetInt("Lives"));
        Assert.Equal(0, PlayerPrefs.GetInt("Games Completed"));
        Assert.Contains(0f, alphas);
        Assert.Contains(1f, alphas);
        Run("tap Start");
        Assert.Equal("TransitionScene", Engine.Scene);
    }

    [Fact]
    public void TransitionShowsLivesAndWinsAndATouchLoadsAGame()
    {
        Run("tap Start");
        Assert.Equal("Lives: 3", Said("Lives"));
        Assert.Equal("Games Won: 0", Said("GamesWon"));
        Run("tap Background");
        // Skip(2) leaves out TitleScene and TransitionScene, so any minigame passes.
        Assert.Contains(Engine.Scene, Scenes.All.Skip(2).Select(s => s.Item1));
    }

    [Fact]
    public void TimerCountsDownWholeSecondsAfterItsDelay()
    {
        // At 0.9 s, still inside the 1 s delay, the text is empty; at 1.5 s and 3.5 s it shows 4
        // and then 2.
        Run("load DontTouchScene", "wait 0.9");
        Assert.Equal("", Said("Timer"));
        Run("wait 0.6");
        Assert.Equal("4", Said("Timer"));
        Run("wait 2");
        Assert.Equal("2", Said("Timer"));
    }

    [Fact]
    public void StirWinsAfter25Taps()
    {
        Run("load StirScene");
        Tap("stick", 25);
        Won();
    }

    [Fact]
    public void TapWinsAfter20ClicksEachPlayingItsClip()
    {
        Run("load TapScene", "tap button");
        Assert.Equal("click", Get<AudioSource>("button").lastShot.name);
        Tap("button", 19);
        Won();
    }

    [Fact]
    public void IngredientsInOrderWin()
    {
        Run("load IngredientScene", "tap snake", "tap eye", "tap fish");
        Assert.Equal("splash", Get<AudioSource>("fish").lastShot.name);
        Won();
    }

    [Fact]
    public void ClearingEveryGhostWins()
    {
        Run("load GhostScene");
        Assert.InRange(GameObject.FindGameObjectsWithTag("Ghost").Length, 10, 15);
        var start = GameObject.Find("Ghost(Clone)").transform.position;
        Run("wait 0.5");
        Assert.True(GameObject.Find("Ghost(Clone)").transform.position.x > start.x);
        // Each tap presses the first clone found until none is left; the 0.1 s wait then lets the
        // result show.
        while (GameObject.Find("Ghost(Clone)") != null)
            Run("tap Ghost(Clone)");
        Run("wait 0.1");
        Won("Win/Game Over");
    }

    [Fact]
    public void StayingStillWhileTheMonsterSlidesWins()
    {
        Run("load DontMoveScene", "wait 5.1");
        // The monster started at x -3.
        Assert.True(GameObject.Find("monster").transform.position.x > 5);
        Won();
    }

    [Fact]
    public void NoTouchWinsDontTouchAndATouchAfterTheWinKeepsIt()
    {
        Run("load DontTouchScene", "wait 5.1", "tap ScreenCollider");
        Won();
    }

    [Fact]
    public void HoldingFiveSecondsWins()
    {
        Run("load TouchAndHoldScene", "hold 5.1");
        Won("Touch/DLG");
    }

    [Fact]
    public void TiltingTowardTheGoalWins()
    {
        // The device is tilted right for half a second, then set flat again before the result is
        // checked.
        Run("load TiltScene", "tilt 1 0 -1", "wait 0.5", "tilt 0 0 -1");
        Won();
    }
}

public class Rules : Play
{
    [Fact]
    public void LostGamesTakeLivesUntilGameOverThenATouchGoesToTheTitle()
    {
        Run("tap Start");
        for (int lives = 2; lives >= 0; lives--)
        {
            // Each pass loads StirScene without a tap and waits 9 s, long enough for the timer to
            // run out and the 3 s pause to pass, so the lives go 2, 1, 0.
            Run("load StirScene", "wait 9");
            Assert.Equal(lives, PlayerPrefs.GetInt("Lives"));
        }
        // One more frame lets the transition's texts update before they are read.
        Run("wait 0.02");
        Assert.Equal("GAME OVER!", Said("Lives"));
        Assert.True(Get<AudioSource>("Background").isPlaying);
        Run("tap Background");
        Assert.Equal("TitleScene", Engine.Scene);
    }

    [Fact]
    public void TenWinsShowYouWinThenATouchGoesToTheTitle()
    {
        // Ten wins are stored before the transition loads, in place of playing ten games.
        PlayerPrefs.SetInt("Games Completed", 10);
        Run("load TransitionScene", "wait 0.02");
        Assert.Equal("YOU WIN!", Said("Lives"));
        Run("tap Background");
        Assert.Equal("TitleScene", Engine.Scene);
    }

    [Fact]
    public void AWrongIngredientPlaysTheWrongClipAndStays()
    {
        Run("load IngredientScene", "tap eye");
        Assert.Equal("wrong", Get<AudioSource>("eye").lastShot.name);
        Assert.NotNull(Get<SpriteRenderer>("eye"));
        Run("wait 5.1");
        Lost("Result");
    }

    [Fact]
    public void ATouchBeforeTheTimerIsIgnoredAndOneAfterLosesDontTouch()
    {
        // This tap comes before the timer's 1 s delay ends and changes nothing; the next one, at
        // 1.5 s, loses.
        Run("load DontTouchScene", "tap ScreenCollider", "wait 1.5");
        Assert.Equal("", Said("Result"));
        Run("tap ScreenCollider");
        Assert.Equal(1, Get<SpriteRenderer>("monkey").color.a);
        Assert.True(Get<AudioSource>("monkey").isPlaying);
        Assert.False(Get<AudioSource>("Main Camera").isPlaying);
        Lost("Result");
    }

    [Fact]
    public void AfterTheGhostGameIsLostATouchRemovesNothing()
    {
        Run("load GhostScene", "wait 5.1");
        Assert.True(Get<EndGame>("Win/Game Over").lost);
        int left = GameObject.FindGameObjectsWithTag("Ghost").Length;
        Run("tap Ghost(Clone)");
        Assert.Equal(left, GameObject.FindGameObjectsWithTag("Ghost").Length);
        Lost("Win/Game Over");
    }

    [Fact]
    public void StirSpeedStepsAt5And10And17And22Taps()
    {
        Run("load StirScene");
        // speeds[i] is the speed after i + 1 taps, so index 4 is the fifth tap.
        var speeds = Enumerable.Range(1, 22).Select(_ => { Tap("stick", 1); return Get<Animation>("stick")["stir"].speed; }).ToList();
        Assert.Equal(0, speeds[3]);
        Assert.Equal(new[] { .5f, 1, 1.5f, 2 }, new[] { speeds[4], speeds[9], speeds[16], speeds[21] });
        Assert.Equal(1, speeds[15]);
    }

    [Fact]
    public void LettingGoEarlyLosesTouchAndHoldAndSwapsTheBackground()
    {
        Run("load TouchAndHoldScene", "hold 2");
        Assert.Equal("background lost", Get<SpriteRenderer>("background").sprite.name);
        Assert.True(Get<AudioSource>("Hold").isPlaying);
        Assert.False(Get<AudioSource>("Main Camera").isPlaying);
        Lost("Touch/DLG");
    }

    [Fact]
    public void MovingTheDeviceAfterTheTimerStartsLosesDontMove()
    {
        // Acceleration is set flat before the load, so the scene starts from a flat reading. Then,
        // 0.5 s into the countdown, it moves by 0.1 for two frames.
        Run("tilt 0 0 -1", "load DontMoveScene", "wait 1.5", "tilt .1 0 -1", "wait 0.04", "tilt 0 0 -1");
        Assert.Null(GameObject.Find("monster"));
        Assert.Equal(1, Get<SpriteRenderer>("monster face").color.a);
        Assert.True(Get<AudioSource>("monster face").isPlaying);
        Lost("Result");
    }

    [Fact]
    public void HoldingFlatDoesNotReachTheGoal()
    {
        // Held flat from the start, Player never reaches the goal before the timer runs out.
        Run("tilt 0 0 -1", "load AccelScene", "wait 5.1");
        Lost("Result");
    }
}

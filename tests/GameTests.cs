/*
 * Each test drives the game the way typed commands would, through Program.Run and Program.Find,
 * and then reads state from the components on GameManager and from Engine.objects. The constructor
 * gives every test a new save folder, a timeScale of 1, a zeroed Test axis and a freshly loaded
 * SampleScene that has already run one frame. Console output is captured in a StringWriter, so
 * tests can assert on what scripts and commands print. Engine, Time, the input axes and
 * Monetization are static, so a test that changes one of them must not overlap another test. The
 * vibration test also starts the program in a second process and reads its output.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-ins keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in SampleScene, built by the start's own scene code, after its first frame, with a
/// fresh save folder; commands go through the start.
/// </summary>
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // A new temporary folder per test means PlayerPrefs and the save file start empty, so
        // progress from an earlier test is never loaded.
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        // A test that pauses leaves Time.timeScale at 0 in static state, so it is set back to 1
        // here.
        Time.timeScale = 1;
        // Axes are static and keep their last value; this zeroes the one the axis test sets,
        // before output capture begins.
        Run("axis Test 0");
        // Output is redirected before the scene loads, so anything Start or later frames print
        // lands in the captured text.
        Console.SetOut(output);
        Scenes.Register();
        Engine.Load("SampleScene");
        // One frame gives every active behaviour its Start call before the test body runs.
        Run("frames 1");
    }

    static void Run(string command) => Program.Run(command);
    /// <summary>
    /// Each name becomes its own click, sent in order, so Click("BuyRedSkin", "BuyRedSkin") buys
    /// first and then equips.
    /// </summary>
    static void Click(params string[] methods) => Array.ForEach(methods, method => Run("click GameManager " + method));
    static T Get<T>(string name) => Program.Find(name).GetComponent<T>();
    static bool Shown(string name) => Program.Find(name).activeInHierarchy;
    /// <summary>
    /// Unlike Find, this returns every object with the name, hidden ones included.
    /// </summary>
    static GameObject[] All(string name) => Engine.objects.Where(o => o.name == name).ToArray();
    static PlayerData Data => Get<PlayerData>("GameManager");
    static Shop Shop => Get<Shop>("GameManager");

    [Fact]
    public void TypedCommandsGoFromTheMenuIntoTheGame()
    {
        // Main loads Menu itself. "fly" is printed as an error and the loop continues, the click
        // asks for SampleScene, and that scene replaces the menu at the end of the next frame, so
        // "show" no longer lists StartButton.
        Console.SetIn(new StringReader("fly\nclick StartButton StartGameButton\nframes 1\nshow"));
        Program.Main();
        Assert.Contains("error: unknown command fly", output.ToString());
        Assert.Contains("GameManager active", output.ToString());
        Assert.DoesNotContain("StartButton", output.ToString());
    }

    [Fact]
    public void ARoundSpawnsBallsAndCoinsAndScoresOneABall()
    {
        // 130 frames of 0.02 s each are 2.6 seconds of game time.
        Run("frames 130");
        Assert.True(Data.Score > 0);
        Assert.Equal(Data.Score, All("Ball(Clone)").Length);
        Assert.NotEmpty(All("Gold(Clone)"));
        Assert.Equal(Data.Score.ToString(), Get<TMPro.TextMeshProUGUI>("ScoreText").text);
    }

    [Fact]
    public void TheAxisRollsThePlayerAlongZAndTheCameraKeepsItsOffset()
    {
        var start = Program.Find("Player").transform.position;
        Run("axis Test 1");
        Run("frames 10");
        var player = Program.Find("Player").transform.position;
        var camera = Get<FollowPlayer>("Camera");
        Assert.True(player.z > start.z);
        Assert.Equal((start.x, start.y), (player.x, player.y));
        // Comparing ToString output, rounded to two decimals, keeps tiny float differences from
        // failing the check.
        Assert.Equal((player + camera.PlayerVector).ToString(), camera.transform.position.ToString());
    }

    [Fact]
    public void ACoinPaysAndIsGone()
    {
        Run("frames 125");
        // Destroy with no delay takes effect only at the end of a frame, which is why a frame is
        // run before the coin is checked for.
        Run("trigger Player Gold(Clone)");
        Run("frames 1");
        double amount = Get<GamePlay>("GameManager").GoldPickUpAmount;
        // In a fresh save folder both sums start at 0, so one coin makes each of them equal to a
        // single pickup amount.
        Assert.Equal((amount, amount), (Data.Cash, Data.CashRound));
        Assert.Empty(All("Gold(Clone)"));
    }

    [Fact]
    public void ABallKillsThePlayerAndEndsTheRound()
    {
        Run("frames 50");
        Run("collide Ball(Clone) Player");
        Assert.Equal(0, Data.Lifes);
        Assert.True(Shown("GameOverMenu"));
        Assert.False(Shown("Player") || Shown("GameplayText"));
        // 20 debris pieces appear; 151 further frames are 3.02 seconds, after which every delayed
        // destroy in the scene is due.
        Assert.Equal(20, All("CubeDied(Clone)").Length);
        Run("frames 151");
        Assert.Empty(All("CubeDied(Clone)").Concat(All("Ball(Clone)")).Concat(All("Gold(Clone)")));
    }

    [Fact]
    public void TheGameOverScreenShowsTheRoundAndRestartsOnlyWithLives()
    {
        var over = Get<GameOver>("GameManager");
        Data.Score = 3;
        Data.CashRound = 2;
        Run("frames 1");
        Data.Score = 1;
        // Lowering the score to 1 leaves the best at 3, and CashRound 2 is shown as "<sprite=0>2".
        Run("frames 1");
        Assert.Equal(new[] { "1", "Score 1", "Best Score 3", "<sprite=0>2" },
            new[] { over.LifeText, over.ScoreText, over.BestScoreText, over.CashText }.Select(text => text.text));
        Assert.False(over.AdPoupup.activeSelf);

        Data.Lifes = 0;
        Run("frames 1");
        Assert.True(over.AdPoupup.activeSelf);
        over.AdPoupup.SetActive(false);
        // With no lives left, Restart shows the ad popup again, and after a frame the GameManager
        // is still the same object, so no reload happened.
        Click("Restart");
        Assert.True(over.AdPoupup.activeSelf);
        Run("frames 1");
        Assert.Same(over.gameObject, Program.Find("GameManager"));

        Data.Lifes = 1;
        // With one life, Restart requests a reload that takes place at the end of the frame,
        // giving a new GameManager object.
        Click("Restart");
        Run("frames 1");
        Assert.NotSame(over.gameObject, Program.Find("GameManager"));
    }

    [Fact]
    public void TheRewardedAdGivesFiveLivesAndThePopupGoes()
    {
        Data.Lifes = 0;
        Run("frames 1");
        Click("GivePlayerLifes");
        Run("frames 1");
        Assert.Equal(5, Data.Lifes);
        Assert.False(Shown("AdPopup"));

        // With isSupported false, GetPlacementContent returns null. The lives stay at 5, and no
        // "error" line from Program means no exception escaped the click.
        UnityEngine.Monetization.Monetization.isSupported = false;
        Click("GivePlayerLifes");
        UnityEngine.Monetization.Monetization.isSupported = true;
        Assert.Equal(5, Data.Lifes);
        Assert.DoesNotContain("error", output.ToString());
    }

    [Fact]
    public void TheBestScoreIsPostedAtDeathAndShownOnTheLeaderboard()
    {
        Run("frames 50");
        Data.Score = 4321;
        Run("frames 1");
        Run("collide Ball(Clone) Player");
        // The leaderboard is printed to the console, so the posted best score shows up in the
        // captured output.
        Click("OpenLeaderboard");
        Assert.Contains("4321", output.ToString());
    }

    [Fact]
    public void ShopButtonsShowAndHideTheirPanels()
    {
        Click("GameOverMenu", "ShopMenu", "SkinButton");
        Assert.True(Shown("ShopMenu") && Shown("SkinMenu"));
        Assert.False(Shown("GameOverMenu") || Shown("TrailMenu"));
        Click("TrailButton");
        Assert.True(Shown("TrailMenu") && !Shown("SkinMenu"));
        Click("BackButton");
        Assert.True(Shown("GameOverMenu") && !Shown("ShopMenu"));
    }

    [Fact]
    public void ASkinIsBoughtThenEquippedOnlyWithEnoughCashAndDefaultGivesTheSixth()
    {
        var renderer = Get<Renderer>("Player");
        var skins = Get<Playerm>("Player").AllSkins;
        Data.Cash = 60;
        // 60 cash buys the red skin for 50, and the remaining 10 is not enough for green. Buying
        // does not equip, so the renderer keeps skins[5] until the second BuyRedSkin.
        Click("BuyRedSkin", "BuyGreenSkin");
        Run("frames 1");
        Assert.Equal((10.0, true, false), (Data.Cash, Shop.RedSkin, Shop.GreenSkin));
        Assert.Same(skins[5], renderer.sharedMaterial);
        Click("BuyRedSkin");
        Run("frames 1");
        Assert.Same(skins[0], renderer.sharedMaterial);
        Click("Default");
        Run("frames 1");
        Assert.Same(skins[5], renderer.sharedMaterial);
    }

    [Fact]
    public void OnlyTheEquippedTrailShowsAndDefaultShowsNone()
    {
        string Lit() => string.Join(",", Shop.AllTrails.Where(trail => trail.activeSelf).Select(trail => trail.name));
        Data.Cash = 250;
        // The first click buys the trail and the second equips it. 250 minus 50 for WindTrail
        // leaves 200, which ToxicTrail brings to 0.
        Click("BuyWindTrail", "BuyWindTrail");
        Run("frames 1");
        Assert.Equal("WindTrail", Lit());
        Click("BuyToxicTrail", "BuyToxicTrail");
        Run("frames 1");
        Assert.Equal(("ToxicTrail", 0.0), (Lit(), Data.Cash));
        Click("Default");
        Run("frames 1");
        Assert.Equal("", Lit());
    }

    [Fact]
    public void ShopTextsShowPriceThenEquipThenEquiped()
    {
        string Texts() => string.Join(",", Shop.MoneyText.text, Shop.TrailText[0].text, Shop.SkinText[0].text);
        Data.Cash = 100;
        Run("frames 1");
        // The first trail and the first skin each cost 50, so 100 cash buys both exactly.
        Assert.Equal("<sprite=0>100,<sprite=0>50,<sprite=0>50", Texts());
        Click("BuyWindTrail", "BuyRedSkin");
        Run("frames 1");
        Assert.Equal("<sprite=0>0,Equip Trail,Equip Skin", Texts());
        Click("BuyWindTrail", "BuyRedSkin");
        Run("frames 1");
        Assert.Equal("<sprite=0>0,Equiped,Equiped", Texts());
    }

    [Fact]
    public void ProgressIsLoadedAgainAndASaveOfAnotherTypeIsRefused()
    {
        Data.Cash = 60;
        Data.Score = 7;
        Click("BuyRedSkin", "BuyWindTrail");
        Run("frames 1");
        Click("Restart");
        // The first frame ends with the reload Restart asked for, and the second runs the new
        // scene's Start, which loads the save.
        Run("frames 2");
        Assert.Equal((10.0, 7.0, 1, true, false), (Data.Cash, Data.BestScore, Data.Lifes, Shop.RedSkin, Shop.WindTrail));

        // An empty save file gives the defaults and logs no "Error" line.
        File.WriteAllBytes(Application.persistentDataPath + "/Data", new byte[0]);
        Engine.Load("SampleScene");
        Run("frames 1");
        Assert.Equal((0.0, 1), (Data.Cash, Data.Lifes));
        Assert.DoesNotContain("Error", output.ToString());

        using (var file = File.Create(Application.persistentDataPath + "/Data"))
        {
            // A file holding a different serialized type has to make loadPlayer throw rather than
            // return.
            new BinaryFormatter().Serialize(file, new List<int>());
        }
        Assert.Throws<SerializationException>(() => SaveSystem.loadPlayer());
    }

    [Fact]
    public void TheVibrationChoiceIsStoredObeyedAndKeptOverARestart()
    {
        Engine.Load("Menu");
        Run("frames 1");
        Run("toggle VibrationToggle");
        // A Toggle starts on, so this first toggle turns vibration off and stores 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Vibration"));
        Utility.Vibrate();
        Assert.DoesNotContain("vibrated", output.ToString());
        Run("toggle VibrationToggle");
        Utility.Vibrate();
        Assert.Contains("vibrated", output.ToString());

        // The child finds its folder through LocalApplicationData, which .NET reads from
        // XDG_DATA_HOME on Linux. The first process turns the toggle off and saves that, and the
        // second shows it still off.
        Start("frames 1\ntoggle VibrationToggle");
        Assert.Contains("VibrationToggle active (0.00, 0.00, 0.00) toggle off", Start("frames 1\nshow"));
    }

    /// <summary>
    /// The program in a process of its own, saving in this test's folder.
    /// </summary>
    static string Start(string commands)
    {
        var start = new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location) { RedirectStandardInput = true, RedirectStandardOutput = true };
        start.Environment["XDG_DATA_HOME"] = Application.persistentDataPath;
        using var program = Process.Start(start);
        program.StandardInput.Write(commands);
        // Closing standard input ends the child's read loop, and ReadToEnd returns once the child
        // closes its output.
        program.StandardInput.Close();
        return program.StandardOutput.ReadToEnd();
    }

    [Fact]
    public void PauseStopsTimeAndSpawningUntilResumed()
    {
        Click("PauseGame");
        Run("frames 100");
        // A timeScale of 0 makes deltaTime 0, so no physics step runs and no ball is spawned
        // during the pause.
        Assert.Equal((0f, 0), (Time.timeScale, All("Ball(Clone)").Length));
        Assert.True(Shown("PauseMenu") && !Shown("PauseButton"));
        Click("ResumeGame");
        Run("frames 100");
        Assert.Equal(1f, Time.timeScale);
        Assert.NotEmpty(All("Ball(Clone)"));
        Assert.True(Shown("PauseButton") && !Shown("PauseMenu"));
    }

    [Fact]
    public void AFallingBallBreaksOnTheGroundButNotOnACoinOrABall()
    {
        Run("frames 125");
        var balls = All("Ball(Clone)");
        var coin = Program.Find("Gold(Clone)");
        Engine.Collide(balls[0], coin);
        Engine.Collide(balls[0], balls[1]);
        Engine.Collide(balls[2], Program.Find("Ground"));
        Run("frames 1");
        // A ball hitting a coin or another ball survives; only contact with the ground removes it.
        Assert.All(new[] { balls[0], balls[1], coin }, kept => Assert.Contains(kept, Engine.objects));
        Assert.DoesNotContain(balls[2], Engine.objects);
    }

    [Fact]
    public void ShuffleKeepsItsItemsAndPairsComeTwiceRoundingDown()
    {
        var data = new List<int> { 1, 2, 3, 4, 5 };
        var shuffled = Utility.Shuffle(data);
        // Shuffle returns a new list and leaves its input in the original order.
        Assert.Equal(new[] { 1, 2, 3, 4, 5 }, data);
        Assert.Equal(data, shuffled.OrderBy(i => i));
        // 7 gives three pairs, since 7 halved rounds down to 3, so each of 0, 1 and 2 appears
        // twice.
        Assert.Equal(new[] { 0, 0, 1, 1, 2, 2 }, Utility.GenerateShuffledData(7).OrderBy(i => i));
    }
}

using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The tests share the stand-in's scene, time and input: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A test a job, on the example's scenes.
public class GameTests
{
    static void Play(float seconds)
    {
        // Rounds to whole frames: Play(1.4f) plays 70 frames, Play(0.02f) one.
        for (int frame = 0; frame < (int)System.Math.Round(seconds / 0.02f); frame++)
        {
            SceneManager.PlayFrame(0.02f);
        }
    }

    // The scene's scripts wake in the next frame: a test may set their fields first.
    static void Load(string scene)
    {
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Play(0.02f);
    }

    static T Find<T>(string name) where T : Component => SceneManager.objects.Find(o => o.name == name)?.GetComponent<T>();

    static Game_Master Master() => Find<Game_Master>("GameMaster");

    // The tracks' tags, then whether each light is lit.
    static string Signals() => string.Join(" ", new[] { Master().Track001.tag, Master().Track002.tag }.Concat(Master().lightsT.Select(l => l.activeSelf + "")));

    /// <summary>
    /// The splatter made by Level2 never joins the scene, so only its clones are found.
    /// </summary>
    static GameObject[] Splatters() => SceneManager.objects.Where(o => o.name == "BloodSplatter(Clone)").ToArray();

    // Train one leaves at once, fast, and reaches the players on track one.
    static void Squish()
    {
        Load("Level2");
        Master().GTTimeMin = Master().GTTimeMax = 1f;
        Find<TrainAdvanced>("Train1").speed = 40f;
        // Stops at the first frame with a splatter, or after 200 frames, 4 s.
        for (int frame = 0; frame < 200 && Splatters().Length == 0; frame++)
        {
            Play(0.02f);
        }
    }

    [Fact]
    public void SpaceOnTheSplashLoadsItsLevel()
    {
        Scenes.level = "Level3";
        // Scenes.Splash reads the level as the scene is built, so it is set first.
        Load("Splash");
        Play(0.1f);
        Assert.NotNull(Find<SplashScreenMaster>("Splash"));
        Input.Press(KeyCode.Space);
        // Space, pressed before this frame, is down in it; Level3 is expected to be built by its
        // end.
        Play(0.02f);
        Assert.NotNull(Find<New_train_Script>("Train"));
    }

    [Fact]
    public void TrainsRunInTurnEachFasterAndSooner()
    {
        Load("Level2");
        Game_Master master = Master();
        master.GTTimeMinDec = master.GTTimeMaxDec = 0.5f;
        master.GTTimeMin = master.GTTimeMax = 2f;
        TrainAdvanced one = Find<TrainAdvanced>("Train1"), two = Find<TrainAdvanced>("Train2");
        one.speed = 20f;
        // With both times 2 and each decrement 0.5, the first wait is then expected to be 1.5 s.
        Play(0.02f);
        Assert.Equal("Active InActive True False True False", Signals());
        Assert.Equal(1.5f, one.timeToGo, 3);
        // About 1.42 s after the scripts woke, under that 1.5 s, train one should still be at x
        // 20.
        Play(1.4f);
        Assert.Equal(20f, one.transform.position.x);
        Play(0.2f);
        Assert.True(one.transform.position.x < 20f);
        Assert.NotEqual(new Vector3(0, 10, -10), Find<Transform>("Camera").position);
        Play(2f);
        // After its run train one is expected back at x 20 with its speed up by 2, and train two's
        // wait down to 1 s.
        Assert.Equal((20f, 22f), (one.transform.position.x, one.speed));
        Assert.Equal("InActive Active False True False True", Signals());
        Assert.Equal(1f, two.timeToGo, 3);
    }

    [Fact]
    public void OnlyAPlayerOnTheActiveTrackScores()
    {
        Load("Level2");
        // PlayerTwo moves to track two at z 4, off the active track, so only PlayerOne should
        // score.
        Find<Transform>("PlayerTwo").position = new Vector3(2, 0, 4);
        Play(1.02f);
        Assert.Equal("Player1: 3", Find<Text>("Score1").text);
        Assert.Equal("Player2: 0", Find<Text>("Score2").text);
    }

    [Fact]
    public void AGroundedPlayerJumpsToTheOtherTrack()
    {
        Load("Level2");
        PlayerAnimations player = Find<PlayerAnimations>("PlayerOne");
        // PlayerOne gets half a second to become grounded; the first press is then expected to set
        // Action to 1 and the second to give an upward speed of 4.
        Play(0.5f);
        Input.Press(KeyCode.A);
        Play(0.02f);
        Assert.Equal(1, player.anim.GetInteger("Action"));
        Input.Press(KeyCode.A);
        Play(0.02f);
        Assert.Equal(4f, player.GetComponent<Rigidbody>().velocity.y, 3);
        Play(1f);
        // Track two is at z 4, so the player should land between 3.5 and 4, grounded, with Action
        // back to 0.
        Assert.InRange(player.transform.position.z, 3.5f, 4f);
        Assert.Equal((0, true), (player.anim.GetInteger("Action"), player.grounded));
    }

    [Fact]
    public void ATrainSquishesThePlayersOnItsTrack()
    {
        Squish();
        Play(0.1f);
        Assert.Null(Find<Transform>("PlayerOne"));
        Assert.Null(Find<Transform>("PlayerTwo"));
        Assert.Equal(2, Find<AudioSource>("Camera").played.Count(c => c.name == "squish"));
        Assert.Equal(2, Splatters().Length);
    }

    [Fact]
    public void ASplatterGoesAfterItsTime()
    {
        Squish();
        GameObject splatter = Splatters()[0];
        // Squish returns in the frame the first splatter appears; with its 1.5 s wait it is still
        // there after 1.46 s and gone after 1.56 s.
        Play(1.46f);
        Assert.Contains(splatter, SceneManager.objects);
        Play(0.1f);
        Assert.DoesNotContain(splatter, SceneManager.objects);
    }

    [Fact]
    public void TheLeaderBoardLoadsTwoSecondsAfterTheLastPlayerGoes()
    {
        Squish();
        Master().Score("PlayerOne");
        Play(0.1f);
        Assert.Equal("Player1: " + PlayerPrefs.GetInt("PlayerOneScore"), Find<Text>("Score1").text);
        // 1.9 s after the players went the leader board is not yet built; at 2.1 s it is.
        Play(1.8f);
        Assert.Null(Find<LeaderBoards>("LeaderBoard"));
        Play(0.2f);
        Assert.NotNull(Find<LeaderBoards>("LeaderBoard"));
    }

    // Returns the saved high score after the leader board shows these scores.
    static int Board(int one, int two)
    {
        // Saved before Load, so the leader board's scripts find them when they wake.
        PlayerPrefs.SetInt("PlayerOneScore", one);
        PlayerPrefs.SetInt("PlayerTwoScore", two);
        Load("LeaderBoard");
        Play(0.02f);
        return PlayerPrefs.GetInt("HighScore");
    }

    [Fact]
    public void AScoreAboveTheHighScoreIsKept()
    {
        PlayerPrefs.SetInt("HighScore", 5);
        // From 5, scores 7 and 9 raise the high score to 9, then 12 and 3 to 12, and 1 and 2 leave
        // it at 12.
        Assert.Equal(9, Board(7, 9));
        Assert.Equal(new[] { "9", "7", "9" }, new[] { "HighScore", "PlayerOneScore", "PlayerTwoScore" }.Select(n => Find<Text>(n).text));
        Assert.Equal(12, Board(12, 3));
        Assert.Equal(12, Board(1, 2));
    }

    [Fact]
    public void TheTrainSoundClimbsToItsTimeAndHoots()
    {
        Load("Level2");
        Master().GTTimeMin = Master().GTTimeMax = 1f;
        AudioSource audio = Find<AudioSource>("Camera");
        Play(0.02f);
        // With a 1 s wait the volume is expected to climb from 0 through about 0.5 to 1, ten clips
        // being played by then.
        Assert.Equal(0f, audio.volume);
        Play(0.5f);
        Assert.InRange(audio.volume, 0.4f, 0.6f);
        Play(0.5f);
        Assert.Equal((1f, 10), (audio.volume, audio.played.Count));
        Input.Press(KeyCode.T);
        Play(0.02f);
        Assert.Equal(11, audio.played.Count(c => c.name == "toot"));
    }

    [Fact]
    public void TheCameraShakesWithinPowerThenGoesHome()
    {
        Load("Level2");
        Screen_Shake shake = Find<Screen_Shake>("Camera");
        Play(0.02f);
        shake.shakeMe = true;
        Play(0.9f);
        // The camera may move off its spot by up to power; 0.3 s later it should be exactly home.
        Assert.InRange(Vector3.Distance(shake.transform.position, new Vector3(0, 10, -10)), 0.0001f, shake.power);
        Play(0.3f);
        Assert.Equal(new Vector3(0, 10, -10), shake.transform.position);
    }

    [Fact]
    public void ChangeTrackSwapsTheActiveTrack()
    {
        Load("Level2");
        Play(0.02f);
        Master().ChangeTrack();
        Assert.Equal("InActive Active True False True False", Signals());
        Master().ChangeTrack();
        Assert.Equal("Active InActive True False True False", Signals());
    }

    [Fact]
    public void TheLevelThreeTrainWaitsThenRunsToItsEnd()
    {
        Load("Level3");
        New_train_Script train = Find<New_train_Script>("Train");
        // Both range bounds are 0.5; the camera's TrainAudio is then expected to get a hitTime of
        // 2.5 s.
        train.rangeLow = train.rangeHigh = 0.5f;
        Play(0.02f);
        Assert.Equal(2.5f, Find<TrainAudio>("Camera").hitTime);
        Play(2.4f);
        Assert.Equal(-15f, train.transform.position.x);
        Play(12f);
        Assert.Equal(15f, train.transform.position.x);
    }

    [Fact]
    public void ALevelThreePlayerDropsOrIsHitInSlowMotion()
    {
        Load("Level3");
        // PlayerOne presses A at 1 s and is expected to escape; PlayerTwo should be hit once and
        // pushed towards +x.
        Find<New_train_Script>("Train").rangeHigh = 0f;
        Play(1f);
        Input.Press(KeyCode.A);
        Play(3f);
        Assert.Empty(Find<AudioSource>("PlayerOne").played);
        Assert.Single(Find<AudioSource>("PlayerTwo").played);
        Assert.Equal(0.25f, Time.timeScale);
        Assert.True(Find<Rigidbody2D>("PlayerTwo").velocity.x > 0f);
        Play(4f);
        // Time.timeScale is static, so a value left at 0.25 would carry into the tests run after
        // this one.
        Assert.Equal(1f, Time.timeScale);
    }
}

// The host's part of Unity: builds each scene in code, with the fields set as the inspector would.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Splash reads this when its scene is built, so it must be set before that scene is played;
    /// Program and a test overwrite it.
    /// </summary>
    public static string level = "Level2";
    /// <summary>
    /// Player index i takes its name from names and its jump key from keys, so PlayerOne uses A and
    /// PlayerTwo uses L.
    /// </summary>
    static string[] names = { "PlayerOne", "PlayerTwo" };
    static KeyCode[] keys = { KeyCode.A, KeyCode.L };

    /// <summary>
    /// Registering again replaces each builder, so the tests may call this before every load.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register("Splash", Splash);
        SceneManager.Register("Level2", Level2);
        SceneManager.Register("LeaderBoard", LeaderBoard);
        SceneManager.Register("Level3", Level3);
    }

    public static void Splash()
    {
        Make("Splash", 0, 0, 0).AddComponent<SplashScreenMaster>().levelToLoad = level;
    }

    // Two tracks along x, at z 0 and 4; the players start on track one, train two is turned round.
    public static void Level2()
    {
        GameObject cam = Camera();
        cam.GetComponent<TrainAudio>().SquichSound = Clip("squish");
        cam.AddComponent<Screen_Shake>();
        Game_Master master = Make("GameMaster", 0, 0, -5, "GameMaster").AddComponent<Game_Master>();
        master.lightsT = new[] { Make("Light1", 0, 0, -2), Make("Light2", 1, 0, -2), Make("Light3", 2, 0, -2), Make("Light4", 3, 0, -2) };
        master.sound = cam;
        master.GlobalTrainTime = 3f;
        master.GTTimeMin = 3f;
        master.GTTimeMax = 4f;
        master.levelToLoad = "LeaderBoard";
        // Both score labels go in this one array: index 0 for player one, 1 for player two.
        master.playerOneScore = new[] { Label("Score1"), Label("Score2") };
        // A length of 40 along x makes each track span x -20 to 20 around its position.
        master.Track001 = Box(Make("Track001", 0, 0, 0), 40f);
        master.Track002 = Box(Make("Track002", 0, 0, 4), 40f);
        master.trains = new GameObject[2];
        // The splatter is made outside the scene and handed to both players; only its clones,
        // named BloodSplatter(Clone), run.
        GameObject splatter = new("BloodSplatter", false);
        splatter.AddComponent<BloodSplatterTimer>().timeToWait = 1.5f;
        for (int i = 0; i < 2; i++)
        {
            Box(Make("Ground" + (i + 1), 0, 0, 4 * i, "Ground"), 40f);
            GameObject body = Box(Make(names[i], 2 * i, 0, 0, "Player"), 1f);
            body.AddComponent<Rigidbody>();
            PlayerAnimations player = body.AddComponent<PlayerAnimations>();
            player.anim = body.AddComponent<Animator>();
            player.keyToJump = keys[i];
            player.myName = names[i];
            player.bloodSpatter = splatter;
            // Each player's two rail points share its x and sit at z 0 and z 4, the two tracks.
            player.railone = Make("RailOne" + (i + 1), 2 * i, 0, 0).transform;
            player.railTwo = Make("RailTwo" + (i + 1), 2 * i, 0, 4).transform;
            // Train one starts at x 20 on z 0 with its end at x -20; train two starts at x -20 on
            // z 4 with its end at x 20, so each covers its whole track.
            TrainAdvanced train = Box(Make("Train" + (i + 1), 20 - 40 * i, 0, 4 * i, "Train"), 4f).AddComponent<TrainAdvanced>();
            train.railEnd = Make("RailEnd" + (i + 1), 40 * i - 20, 0, 4 * i).transform;
            train.gm = master.gameObject;
            train.mainCamera = cam;
            train.trainOnTrackOne = i == 0;
            master.trains[i] = train.gameObject;
        }
        // (0, 1, 0, 0) is a half turn about y: Quaternion's operator * maps (1, 0, 0) to (-1, 0,
        // 0), so Translate moves this train the other way along x.
        master.trains[1].transform.rotation = new Quaternion(0, 1, 0, 0);
    }

    public static void LeaderBoard()
    {
        // The labels go high score, then player one, then player two; a test reads them in that
        // order.
        Make("LeaderBoard", 0, 0, 0).AddComponent<LeaderBoards>().playerScoreDesplay = new[] { Label("HighScore"), Label("PlayerOneScore"), Label("PlayerTwoScore") };
    }

    public static void Level3()
    {
        GameObject cam = Camera(), train = Make("Train", 0, 0, 0, "Train");
        // The train's 2D box is 4 wide and 1 high; the player boxes keep the default 1 by 1.
        train.AddComponent<Collider2D>().size = new Vector2(4, 1);
        New_train_Script run = train.AddComponent<New_train_Script>();
        run.start = Make("Start", -15, 0, 0).transform;
        run.end = Make("End", 15, 0, 0).transform;
        run.rangeHigh = 1f;
        run.speed = 10f;
        run.cam = cam;
        run.trainToMoveTimer = 2f;
        for (int i = 0; i < 2; i++)
        {
            GameObject body = Make(names[i], 3 * i, 0, 0, "Player");
            body.AddComponent<Rigidbody2D>().gravityScale = 0f;
            body.AddComponent<Collider2D>();
            NewPlayerScript player = body.AddComponent<NewPlayerScript>();
            player.playerKey = keys[i];
            player.SlowTimeSpeed = 0.25f;
            player.TimeToWait = 1f;
            player.audioS = body.AddComponent<AudioSource>();
            player.squishS = Clip("squish");
            player.force_From_Collision = 1000f;
        }
    }

    static GameObject Camera()
    {
        // The tests expect the camera to come back to exactly (0, 10, -10) after shaking.
        GameObject cam = Make("Camera", 0, 10, -10, "MainCamera");
        cam.AddComponent<AudioSource>();
        cam.AddComponent<TrainAudio>().trainNoises = new[] { Clip("chug"), Clip("toot") };
        return cam;
    }

    /// <summary>
    /// Every object made here joins the scene at once; only the splatter in Level2 is made outside
    /// it.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z, string tag = "Untagged")
    {
        GameObject made = new(name) { tag = tag };
        made.transform.position = new Vector3(x, y, z);
        return made;
    }

    static GameObject Box(GameObject made, float length)
    {
        made.AddComponent<Collider>().size = new Vector3(length, 1, 1);
        return made;
    }

    static Text Label(string name) => Make(name, 0, 0, 0).AddComponent<Text>();

    static AudioClip Clip(string name) => new() { name = name };
}

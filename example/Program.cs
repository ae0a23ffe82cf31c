/*
 * Turns typed key lines into engine frames and prints what the scene shows after each. Register
 * maps every scene name the scripts load to a builder, and it must run before Engine.Start, which
 * looks the name up in Engine.Scenes. Builders only create objects and set fields. The next frame
 * runs their Awake, Start and Update, and Status reads the results back from live objects.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the three scenes that the scripts load by name, starts at "Start" and
/// runs frames from typed key lines, printing a status line after each.
/// </summary>
public static class Program
{
    /// <summary>
    /// Floors and the wall get their own layers, so the masks 1 &lt;&lt; 8 = 256 and 1 &lt;&lt; 9 =
    /// 512 each find only their own boxes; other boxes stay on layer 0.
    /// </summary>
    private const int FloorLayer = 8;
    private const int WallLayer = 9;

    public static void Main()
    {
        Register();
        Engine.Start("Start");
        string line;
        while ((line = System.Console.ReadLine()) != null)
        {
            System.Console.WriteLine(Step(line));
        }
    }

    public static void Register()
    {
        // These names must match those given to SceneManager.LoadScene, as the frame loop indexes
        // this dictionary with them.
        Engine.Scenes["Start"] = BuildStart;
        Engine.Scenes["Stage1_1Player"] = BuildStage;
        Engine.Scenes["Finish"] = BuildFinish;
    }

    /// <summary>
    /// A line names the keys held (KeyCode names) and an optional frame count, 1 by default.
    /// </summary>
    public static string Step(string line)
    {
        string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        // A trailing number counts frames: "D 160" runs 160 frames holding D, " 11" runs 11 frames
        // with no key, and an empty line runs one; zero or less runs none.
        int frames = words.Length > 0 && int.TryParse(words[^1], out int count) ? count : 1;
        // Every numeric word is dropped, and any other word must name a KeyCode, or Enum.Parse
        // throws.
        KeyCode[] keys = words.Where(w => !int.TryParse(w, out _)).Select(System.Enum.Parse<KeyCode>).ToArray();
        for (int i = 0; i < frames; i++)
        {
            // The keys stay held through every frame of the line, so GetKeyDown fires only in the
            // first; pressing a key again needs a line without it in between.
            Engine.Frame(keys);
        }
        return Status();
    }

    private static string Status()
    {
        // Lists active objects with a Text, in creation order, as name=text; a null text prints
        // empty, as in "BounusText=".
        string status = Engine.Scene + string.Concat(Engine.Objects.Where(o => o.activeInHierarchy)
            .Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => $" {t.gameObject.name}={t.text}"));
        PlayerMovement player = Object.FindObjectOfType<PlayerMovement>();
        if (player == null)
        {
            return status;
        }
        Vector3 position = player.transform.position;
        Gamemanager game = Object.FindObjectOfType<Gamemanager>();
        Animator animator = player.GetComponent<Animator>();
        // Only animator flags that read true are listed; a flag that was never set reads false.
        return status + $" player=({position.x},{position.y}) life={Object.FindObjectOfType<MainSceneManager>().Life}"
            + $" animator={string.Join(",", new[] { "Walking", "Jumping", "Falling", "Attack", "Slider", "Dead" }.Where(animator.GetBool))}"
            + $" camera={Object.FindObjectOfType<CameraControll>().transform.position.y} vegi={game.PickupVegi}"
            + $" bird={game.DestroyBird} lion={game.Destroylion} block={game.Destroyblock}";
    }

    private static void BuildStart()
    {
        // Neither the stage nor the finish builder makes a Gamemanager or AudioManager, yet Status
        // reads the Gamemanager in the stage, so these must outlive the scene load.
        new GameObject("Gamemanager").AddComponent<Gamemanager>();
        new GameObject("AudioManager").AddComponent<AudioManager>().sounds = new[] { "PickUp", "EnemyDead", "PlayerDead", "BreakBlock" }
            .Select(name => new Sound { name = name, clip = new AudioClip(name), volume = 1f, pitch = 1f }).ToArray();
        StartSceneManager start = new GameObject("StartSceneManager").AddComponent<StartSceneManager>();
        start.StageSelect = 1;
        start.stageselect = new GameObject("Stage").AddComponent<Text>();
    }

    /// <summary>
    /// Ground at y 0 from the wall at x -30 to x 20: ice one lower at the left, then the left
    /// sliders, the spawn ground, the right sliders, and a pit at x -4 to 4 that the cloud crosses.
    /// The next floor, at y 5 from x -16 to 8, has the blocks at x -12 to -10; the sea lion walks
    /// on it, the bird flies above it and the goal above the bird.
    /// </summary>
    private static void BuildStage()
    {
        GameObject spawn = new GameObject("SpawnPoint");
        spawn.transform.position = new Vector2(-18f, 1f);
        // The 1 by 2 box centred at y 1 spans y 0 to 2, so it stands on Ground, whose top is -0.5
        // + 0.5 = 0.
        GameObject body = Box("Player", -18f, 1f, 1f, 2f, 0, "Player");
        body.AddComponent<Animator>();
        PlayerMovement player = body.AddComponent<PlayerMovement>();
        player.jumpVelocity = 20f;
        player.gravity = 32f;
        player.wallMask = 1 << WallLayer;
        player.floorMask = 1 << FloorLayer;
        player.SpawnPoint = spawn.transform;
        player.HitboxTop = Box("HitboxTop", -18f, 2.25f, 1f, 0.5f, 0, "Hitbox", true);
        player.HitboxFront = Box("HitboxFront", -17f, 1f, 1f, 1f, 0, "Hitbox", true);
        foreach (GameObject hitbox in new[] { player.HitboxTop, player.HitboxFront })
        {
            // The parent setter keeps the world place, giving local offsets (0, 1.25) and (1, 0);
            // as the world offset is the parent's scale times these, a player scale x of -1 puts
            // the front hitbox on the left.
            hitbox.transform.parent = body.transform;
            hitbox.SetActive(false);
        }

        Box("Wall", -30.5f, 5.5f, 1f, 13f, WallLayer);
        Box("Ice", -28f, -1.5f, 4f, 1f, FloorLayer, "IceFloor");
        // Floor tiles run -26 to -24, -24 to -22, Ground -22 to -8, then -8 to -6 and -6 to -4,
        // leaving the pit before GroundRight's 4 to 20.
        Box("LeftSlider", -25f, -0.5f, 2f, 1f, FloorLayer, "LeftSlider");
        Box("LeftSliderNormal", -23f, -0.5f, 2f, 1f, FloorLayer, "LeftSliderNormal");
        Box("Ground", -15f, -0.5f, 14f, 1f, FloorLayer);
        Box("RightSliderNormal", -7f, -0.5f, 2f, 1f, FloorLayer, "RightSliderNormal");
        Box("RightSlider", -5f, -0.5f, 2f, 1f, FloorLayer, "RightSlider");
        Box("GroundRight", 12f, -0.5f, 16f, 1f, FloorLayer);
        CloudMovement cloud = Box("Cloud", 0f, -0.5f, 3f, 1f, FloorLayer, "Cloud").AddComponent<CloudMovement>();
        cloud.movespeed = 1f;
        cloud.dirx = 2.5f;
        // With the blocks on -12 to -10 and NextFloor on -10 to 8, the next floor's top at y 5
        // runs from -16 to 8 without a gap.
        Box("NextFloorLeft", -14f, 4.5f, 4f, 1f, FloorLayer);
        Box("Block", -11.5f, 4.5f, 1f, 1f, FloorLayer, "Normal").AddComponent<Block>();
        Box("Block", -10.5f, 4.5f, 1f, 1f, FloorLayer, "Normal").AddComponent<Block>();
        Box("NextFloor", -1f, 4.5f, 18f, 1f, FloorLayer);

        // Its right edge is -19.5: 13 steps of 5/64 move the player's centre to -19.015625,
        // 0.984375 away, and 0.984375 * 2 < 2 gives the first overlap.
        Box("Vegitable", -20f, 1f, 1f, 1f, 0, "Untagged", true).AddComponent<Vegitable>();
        Box("ChangePositionCamera", -13f, 1f, 1f, 2f, 0, "Untagged", true).AddComponent<ChangePositionCamera>();
        GameObject lion = Box("Sealion", 3f, 6f, 1f, 2f, 0, "Untagged", true);
        lion.AddComponent<Animator>();
        Sealion sealion = lion.AddComponent<Sealion>();
        sealion.movespeed = 1f;
        sealion.dirx = 4f;
        GameObject bird = Box("Bird", 2f, 9f, 1f, 1f, 0, "Untagged", true);
        bird.AddComponent<Animator>();
        BirdMovement birdMovement = bird.AddComponent<BirdMovement>();
        birdMovement.movespeed = 2f;
        birdMovement.dirx = 6f;
        TordorMovement goal = Box("Tordor", 0f, 13f, 2f, 1f, FloorLayer, "Cordor", true).AddComponent<TordorMovement>();
        goal.movespeed = 1f;
        goal.dirx = 5f;
        GameObject bearObject = new GameObject("Bear");
        bearObject.transform.position = new Vector2(10f, 1f);
        BearWalking bear = bearObject.AddComponent<BearWalking>();
        bear.movespeed = 2f;
        bear.waypoint1 = 12f;
        bear.waypoint2 = 16f;

        CameraControll camera = new GameObject("Camera").AddComponent<CameraControll>();
        camera.transform.position = new Vector3(0f, 4.7f, -303.4844f);
        camera.Player = body.transform;
        camera.Position = new[] { 6.7f, 8.7f, 10.7f, 12.7f, 14.7f, 16.7f, 18.7f, 20.7f };
        GameObject deadzone = Box("Deadzone", 0f, -19.3f, 80f, 4f, 0, "Untagged", true);
        deadzone.AddComponent<DeadzoneCamera>();
        // Parenting keeps the deadzone's world place, a local y of -19.3 - 4.7 = -24, so from then
        // on the 80 wide deadzone moves with the camera.
        deadzone.transform.parent = camera.transform;

        MainSceneManager main = new GameObject("MainSceneManager").AddComponent<MainSceneManager>();
        main.Life1 = new GameObject("Life1");
        main.Life2 = new GameObject("Life2");
        main.Life3 = new GameObject("Life3");
    }

    private static void BuildFinish()
    {
        // Status lists these labels in the order they are created here, and the tests compare that
        // line as one exact string.
        FinishSceneManager finish = new GameObject("FinishSceneManager").AddComponent<FinishSceneManager>();
        finish.StatusText = Label("StatusText");
        finish.BounusText = Label("BounusText");
        finish.ScoreVegi = Label("ScoreVegi");
        finish.ScoreBird = Label("ScoreBird");
        finish.Scorelion = Label("Scorelion");
        finish.ScoreBlock = Label("ScoreBlock");
        finish.TotalText = Label("TotalText");
        finish.Winanimation = Hidden("Winanimation");
        finish.Loseanimation = Hidden("Loseanimation");
        finish.WinSound = Hidden("WinSound");
        finish.LoseSound = Hidden("LoseSound");
    }

    private static GameObject Box(string name, float x, float y, float width, float height, int layer, string tag = "Untagged", bool trigger = false)
    {
        GameObject box = new GameObject(name) { tag = tag, layer = layer };
        box.transform.position = new Vector2(x, y);
        BoxCollider2D collider = box.AddComponent<BoxCollider2D>();
        collider.size = new Vector2(width, height);
        collider.isTrigger = trigger;
        return box;
    }

    private static Text Label(string name) => new GameObject(name).AddComponent<Text>();

    private static GameObject Hidden(string name)
    {
        GameObject hidden = new GameObject(name);
        hidden.SetActive(false);
        return hidden;
    }
}

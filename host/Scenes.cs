/*
 * Builds the objects of every scene in code, for Engine.Load to call after it clears the old
 * scene, so each GameObject made here joins the new scene at once. All pairs each name with its
 * builder in build order, and Games is the list of minigames handed to the transition. Small
 * helpers give each object its position, a camera at z -10, countdown texts and see-through
 * sprites. Components go on in the order in which the scene's scripts later get Awake and Start.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects, as the scene files would, with the names and fields the scripts use.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Every name here must also be in All, since Engine.Load finds a scene only by its name there.
    /// </summary>
    static readonly string[] Games =
    {
        "GhostScene", "DontMoveScene", "DontTouchScene", "TouchAndHoldScene", "StirScene", "TapScene", "IngredientScene",
        "TiltScene", "Tilt2Scene", "TileGame2Scene", "AccelScene"
    };

    /// <summary>In build order: OnLevelWasLoaded names scenes 3, 4 and 5 by index.</summary>
    public static readonly (string, Action)[] All =
    {
        ("TitleScene", Title), ("TransitionScene", Transition), ("GhostScene", Ghost), ("DontMoveScene", DontMove),
        ("DontTouchScene", DontTouch), ("TouchAndHoldScene", TouchAndHold), ("StirScene", Stir), ("TapScene", Tap),
        ("IngredientScene", Ingredient), ("TiltScene", Steer<Tilt>), ("Tilt2Scene", Steer<Tilt2>),
        ("TileGame2Scene", Steer<TileGame2>), ("AccelScene", Steer<AccelScript>)
    };

    static void Title()
    {
        // Start sits at the origin with a 1 by 1 box, so a tap on it casts a ray from the camera
        // that hits that box.
        MainCamera().AddComponent<InitializeGame>();
        var start = Make("Start");
        start.AddComponent<Text>().text = "Touch to Start";
        start.AddComponent<FlashingText>();
        start.AddComponent<BoxCollider>();
        start.AddComponent<StartSceneOnClick>().sceneName = "TransitionScene";
    }

    static void Transition()
    {
        MainCamera();
        Make("Lives").AddComponent<Text>();
        Make("GamesWon").AddComponent<Text>();
        var background = Make("Background");
        background.AddComponent<BoxCollider>();
        background.AddComponent<AudioSource>();
        background.AddComponent<TransitionControl>().scenes = Games;
    }

    static void Ghost()
    {
        MainCamera();
        CountDown("Timer");
        WithText<EndGame>("Win/Game Over");
        // The prefab is made outside the scene: it gets no messages, and Find and
        // FindGameObjectsWithTag miss it. Clones made by Instantiate join the scene with its tag,
        // its scale and copies of its components.
        var ghost = new GameObject("Ghost", false) { tag = "Ghost" };
        ghost.transform.localScale = new Vector3(.8f, .8f, 1);
        ghost.AddComponent<BoxCollider>();
        ghost.AddComponent<Rigidbody2D>();
        ghost.AddComponent<GhostMovement>().velocity = new Vector2(.3f, .2f);
        var spawner = Make("Ghost Spawner");
        spawner.AddComponent<SpawnGhost>().prefab = ghost;
        spawner.AddComponent<DeleteGhost>();
    }

    static void DontMove()
    {
        MainCamera();
        CountDown("Timer");
        WithText<DontMove>("Result");
        var monster = Make("monster", -3);
        Art(monster);
        monster.AddComponent<MonsterMove>();
        Hidden("monster face");
    }

    static void DontTouch()
    {
        // The camera's music starts playing here; the tests for lost games check that it has
        // stopped.
        MainCamera(music: true);
        CountDown("Timer");
        WithText<DontTouchEndGame>("Result");
        var screen = Make("ScreenCollider");
        screen.AddComponent<BoxCollider>();
        screen.AddComponent<DontTouch>();
        Hidden("monkey");
    }

    static void TouchAndHold()
    {
        MainCamera(music: true);
        Make("Timer").AddComponent<Text>();
        Make("Touch/DLG").AddComponent<Text>();
        Art(Make("background"));
        var hold = Make("Hold");
        hold.AddComponent<AudioSource>();
        // The test for letting go early looks for this sprite name on the background's renderer.
        hold.AddComponent<TouchAndHold>().bgchange = new Sprite { name = "background lost" };
    }

    static void Stir()
    {
        MainCamera();
        CountDown("timer");
        var stick = Make("stick");
        stick.AddComponent<BoxCollider>();
        stick.AddComponent<Animator>();
        // The stir state starts at speed 0; the Animation indexer makes the state on first use.
        stick.AddComponent<Animation>()["stir"].speed = 0;
        stick.AddComponent<AnimationSpeed>().winText = Make("Result").AddComponent<Text>();
    }

    static void Tap()
    {
        MainCamera();
        CountDown("timer");
        var button = Make("button");
        button.AddComponent<BoxCollider>();
        button.AddComponent<AudioSource>();
        var click = button.AddComponent<ObjectClick>();
        click.click = new AudioClip { name = "click" };
        click.winText = Make("Result").AddComponent<Text>();
        // A tap reaches OnClick through this Button, which the engine invokes after sending
        // OnMouseDown to the object's components.
        button.AddComponent<Button>().onClick = click.OnClick;
    }

    static void Ingredient()
    {
        MainCamera();
        CountDown("timer");
        WithText<IngredientEndGame>("Result");
        var splash = new AudioClip { name = "splash" };
        var wrong = new AudioClip { name = "wrong" };
        // The ingredients stand 1.5 apart with boxes 1 wide, so a tap at one's centre hits no
        // other.
        Ingredient<SnakeScript>("snake", -1.5f).splash = splash;
        var eye = Ingredient<EyeScript>("eye", 0);
        eye.splash = splash;
        eye.wrong = wrong;
        var fish = Ingredient<FishScript>("fish", 1.5f);
        fish.splash = splash;
        fish.wrong = wrong;
    }

    /// <summary>"Player" starts left of a tall goal: tilting right reaches it, holding flat does not.</summary>
    static void Steer<T>() where T : Component, new()
    {
        MainCamera();
        CountDown("Timer");
        var goal = Make("Goal", 2);
        goal.transform.localScale = new Vector3(.5f, 10, 1);
        goal.AddComponent<Collider2D>();
        goal.AddComponent<CollisionTest>();
        // Goal is at x 2 and Player at x -2, both 0.5 wide, so their boxes overlap only once
        // Player's x passes 1.5 (half of 0.5 plus 0.5 is 0.5). Each then gets OnTriggerEnter2D
        // with the other.
        WithText<Goal>("Result").collobj = goal;
        var player = Make("Player", -2);
        player.transform.localScale = new Vector3(.5f, .5f, 1);
        player.AddComponent<Collider2D>();
        player.AddComponent<T>();
    }

    static GameObject Make(string name, float x = 0)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(x, 0, 0);
        return made;
    }

    /// <summary>
    /// At z -10 the camera's rays start behind every object made at z 0, as Physics.Raycast only
    /// hits boxes with a larger z than the ray's origin.
    /// </summary>
    static GameObject MainCamera(bool music = false)
    {
        var camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        if (music)
            camera.AddComponent<AudioSource>().Play();
        return camera;
    }

    /// <summary>A text counting down 5 seconds after a 1 second delay.</summary>
    static void CountDown(string name)
    {
        var text = Make(name);
        text.AddComponent<Text>();
        var timer = text.AddComponent<Timer>();
        timer.timerDuration = 5;
        timer.timerDelay = 1;
    }

    /// <summary>
    /// The Text goes on before T, so a GetComponent&lt;Text&gt; from T finds it.
    /// </summary>
    static T WithText<T>(string name) where T : Component, new()
    {
        var made = Make(name);
        made.AddComponent<Text>();
        return made.AddComponent<T>();
    }

    static SpriteRenderer Art(GameObject on)
    {
        var art = on.AddComponent<SpriteRenderer>();
        art.sprite = new Sprite { name = on.name };
        return art;
    }

    /// <summary>A see-through sprite with a sound, shown when the game is lost.</summary>
    static void Hidden(string name)
    {
        var hidden = Make(name);
        // Alpha 0 hides the sprite; the losing tests check that it becomes 1.
        Art(hidden).color = new Color(1, 1, 1, 0);
        hidden.AddComponent<AudioSource>();
    }

    static T Ingredient<T>(string name, float x) where T : Component, new()
    {
        var made = Make(name, x);
        Art(made);
        made.AddComponent<BoxCollider>();
        made.AddComponent<AudioSource>();
        return made.AddComponent<T>();
    }
}

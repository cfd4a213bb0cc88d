// Unity's scenes and prefabs for Adventogotchi, built in code: just the objects, tags, layers and Inspector values
// that the scripts look up. Art and sound are blank placeholders with a name.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public static class Scenes
{
    const int Levels = 18; // the levels of GameController's table
    /// <summary>
    /// Ground gets this layer and the player's whatIsGround mask is built from it: 1 &lt;&lt; 8 =
    /// 256, so a ground check matches only objects on layer 8.
    /// </summary>
    const int GroundLayer = 8;

    /// <summary>
    /// Scene builders are looked up by these names, so this must run before the first LoadScene.
    /// </summary>
    public static void Register()
    {
        SceneManager.scenes["Hub"] = Hub;
        SceneManager.scenes["Level"] = Level;
        SceneManager.scenes["Rooms"] = Rooms;
    }

    static void Hub()
    {
        // Common returns the SFX script so the level buttons below can play the selection sound.
        SFXController sfx = Common();
        SceneChanger changer = Fader(Obj("Scene Changer"));
        var settings = Obj("Settings").AddComponent<MusicAndSFXToggleController>();
        settings.musicOn = Art("musicOn");
        settings.musicOff = Art("musicOff");
        settings.sfxOn = Art("sfxOn");
        settings.sfxOff = Art("sfxOff");
        // UIButton wires each button's click to a toggle method of the same settings script, whose
        // sprite fields are set just above.
        settings.musicObj = UIButton("Music", settings.toggleMusic);
        settings.sfxObj = UIButton("SFX Toggle", settings.toggleSFX);
        Obj("Start Screen").AddComponent<StartScreenSpawnFood>();
        // Play sets the current level to 1 before fading to the Level scene.
        UIButton("Play", () => { changer.setCurrLevel(1); changer.doFadeOut("Level"); });
        var select = Obj("Level Select").AddComponent<LevelSelectController>();
        select.Content = Obj("Content");
        // Builds buttons Level 1 to Level 18 as children of Content, each starting not
        // interactable and with a Label text child.
        for (int i = 1; i <= Levels; i++)
        {
            var level = UIButton("Level " + i, () => { sfx.buttonSelected(); changer.doFadeOut("Level"); }, select.Content.transform);
            level.GetComponent<Button>().interactable = false;
            Text("Label", level.transform);
        }
    }

    static void Level()
    {
        Common();
        // Updaters holds the GameController and this scene's SceneChanger, and the end trigger is
        // given it below.
        var updaters = Obj("Updaters", tag: "Updaters");
        var gc = updaters.AddComponent<GameController>();
        SceneChanger changer = Fader(updaters);
        // Each food is built as a prefab outside the scene; Blank has no components at all, while
        // the others carry an operation and value, e.g. Starfruit multiplies by 3 and Salad
        // subtracts 300.
        gc.Blank = Food("Blank", DropController.Operation.Add, 0);
        gc.Chicken = Food("Chicken", DropController.Operation.Add, 400);
        gc.Salad = Food("Salad", DropController.Operation.Sub, 300);
        gc.Hamburger = Food("Hamburger", DropController.Operation.Add, 700);
        gc.Starfruit = Food("Starfruit", DropController.Operation.Mult, 3);
        gc.DropContainer = Obj("DropContainer");
        gc.StartCalsText = Text("Start Cals");
        gc.GoalCalsText = Text("Goal Cals");
        gc.PlayerCalsText = Text("Player Cals");
        gc.TopBannerGoalCalsText = Text("Top Banner Goal");
        gc.Options = Obj("Options");
        // With raycastTarget off, the Options image does not catch pointer clicks in Unity.
        gc.Options.AddComponent<Image>().raycastTarget = false;
        gc.ButtonsBackground = Obj("ButtonsBackground", 0, 1000);
        gc.ButtonsBackground.AddComponent<Image>();
        Text("Banner", gc.ButtonsBackground.transform);
        gc.NextButton = UIButton("Next", gc.nextLevel);
        gc.NextButton.GetComponent<Button>().interactable = false;
        UIButton("Retry", changer.resetScene);
        UIButton("Menu", () => changer.doFadeOut("Hub"));
        UIButton("Pause", changer.doFadePartial);
        Text("Food Description", tag: "Food Description");

        // The player's 1 by 1 box is centred at (-2, 0.5), so its bottom at y 0 sits exactly on
        // the ground's top.
        var player = Obj("Player", -2, 0.5f, tag: "Player");
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Collider2D>();
        var pc = player.AddComponent<PlayerController>();
        var look = Obj("Player Sprite", parent: player.transform);
        look.AddComponent<SpriteRenderer>().sprite = Art("Pet");
        look.AddComponent<PlayerSpriteRotater>();
        // The ground check sits at local (0, -0.5), which is world (-2, 0), the player's bottom
        // edge, where it touches the ground's top.
        pc.groundCheck = Obj("GroundCheck", 0, -0.5f, player.transform).transform;
        pc.whatIsGround = 1 << GroundLayer;
        pc.Jump = UIButton("Jump", pc.jump);
        pc.Left = UIButton("Left", () => pc.setMovementVector(-1));
        pc.Right = UIButton("Right", () => pc.setMovementVector(1));
        pc.mainCam = MainCamera();
        Obj("MovementBackground").AddComponent<MovementBackgroundController>().Player = player;

        // the ground runs from the player's start under the first three foods to the end
        var ground = Obj("Ground", 3, -0.5f);
        ground.layer = GroundLayer;
        // Centred at (3, -0.5) with size 18 by 1, the ground spans x -6 to 12 with its top at y 0.
        ground.AddComponent<Collider2D>().size = new Vector2(18, 1);
        var end = Obj("End", 10, 1);
        var endBox = end.AddComponent<Collider2D>();
        endBox.size = new Vector2(1, 2);
        // The end is a trigger spanning x 9.5 to 10.5 and y 0 to 2, so the player, whose box spans
        // y 0 to 1, enters it once its centre passes x 9.
        endBox.isTrigger = true;
        end.AddComponent<EndTriggerController>().Updaters = updaters;
    }

    static void Rooms()
    {
        MainCamera();
        var rooms = Obj("Rooms").AddComponent<LoadRoom>();
        // currRoom is a live room in the scene, while room1 is a second, separate room taken out
        // of the scene as a template.
        rooms.currRoom = Room();
        rooms.room1 = Engine.Prefab(Room());
        var platform = Obj("Platform");
        platform.AddComponent<SpriteRenderer>().sprite = Art("Platform");
        platform.AddComponent<test>();
        // The platform is first set up in the scene, then turned into the spawner's template by
        // Prefab, which takes it out again.
        Obj("Platform Spawner").AddComponent<PlatformSpawner>().platformObj = Engine.Prefab(platform);
    }

    // Each scene holds its own Data, Background Music and SFX; the kept ones make these destroy themselves.
    static SFXController Common()
    {
        Obj("Data", tag: "Data").AddComponent<DataController>();
        var music = Obj("Background Music", tag: "Background Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<BackgroundAudioController>();
        var sfxObj = Obj("SFX", tag: "SFX");
        sfxObj.AddComponent<AudioSource>();
        var sfx = sfxObj.AddComponent<SFXController>();
        sfx.Selection = Clip("Selection");
        sfx.Jump = Clip("Jump");
        sfx.CollectFood = Clip("CollectFood");
        sfx.Land = Clip("Land");
        sfx.Success = Clip("Success");
        sfx.Death = Clip("Death");
        return sfx;
    }

    /// <summary>
    /// Adds an opaque black Fade panel and a SceneChanger linked to it on the given host; the Hub
    /// uses its own Scene Changer object, Level uses Updaters.
    /// </summary>
    static SceneChanger Fader(GameObject host)
    {
        var fade = Obj("Fade");
        fade.AddComponent<Image>().color = new Color(0, 0, 0, 1);
        var changer = host.AddComponent<SceneChanger>();
        changer.fadeTransitionPanel = fade;
        return changer;
    }

    static GameObject Food(string name, DropController.Operation op, int value)
    {
        var food = Obj(name);
        if (name != "Blank")
        {
            var drop = food.AddComponent<DropController>();
            // The object's name must match a DropController.Food member, or Enum.Parse throws.
            drop.foodName = Enum.Parse<DropController.Food>(name);
            drop.op = op;
            drop.dropVal = value;
            var box = food.AddComponent<Collider2D>();
            box.size = new Vector2(0.5f, 0.5f);
            box.isTrigger = true;
            food.AddComponent<SpriteRenderer>().sprite = Art(name);
            food.AddComponent<RotateInPlace>();
        }
        // Prefab removes the food and its children from the scene, so it is found or updated only
        // through copies.
        return Engine.Prefab(food);
    }

    static GameObject Room()
    {
        var room = Obj("Room");
        var background = Obj("Background", parent: room.transform).AddComponent<SpriteRenderer>();
        background.sprite = Art("Background");
        background.size = new Vector2(17.78f, 10);
        return room;
    }

    static GameObject MainCamera()
    {
        var cam = Obj("Main Camera", tag: "MainCamera");
        cam.transform.position = new Vector3(0, 0, -10);
        cam.AddComponent<Camera>();
        return cam;
    }

    static GameObject Obj(string name, float x = 0, float y = 0, Transform parent = null, string tag = "Untagged")
    {
        var obj = new GameObject(name) { tag = tag };
        // Parenting comes before the position so x and y are relative to the parent; SetParent
        // keeps the world position, but the next line overrides it.
        obj.transform.SetParent(parent);
        obj.transform.localPosition = new Vector3(x, y);
        return obj;
    }

    static GameObject UIButton(string name, Action onClick, Transform parent = null)
    {
        var obj = Obj(name, parent: parent);
        obj.AddComponent<Image>();
        obj.AddComponent<Button>().onClick.AddListener(onClick);
        return obj;
    }

    static GameObject Text(string name, Transform parent = null, string tag = "Untagged")
    {
        var obj = Obj(name, parent: parent, tag: tag);
        obj.AddComponent<TextMeshProUGUI>();
        return obj;
    }

    /// <summary>
    /// Art and sound carry only a name, which Show prints.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };
    static AudioClip Clip(string name) => new AudioClip { name = name };
}

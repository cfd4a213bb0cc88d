// One test a job of the game, played from the example's scenes as its commands do, then the rules the jobs rest on.
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test drives the game through host commands, then reads the outcome from scene objects found
/// by name, from the printed sound lines and from the save file; Play's constructor gives every
/// test a cleared engine and its own save folder.
/// </summary>
public class JobTests : Play
{
    /// <summary>
    /// Play's constructor runs first, so the scenes are registered on the freshly cleared engine
    /// for every test.
    /// </summary>
    public JobTests() => Scenes.Register();

    /// <summary>
    /// Commands go to Host.Do one by one in the given order, so a "press" or "click" placed before
    /// "frames" takes effect in those frames.
    /// </summary>
    static void Run(params string[] commands)
    {
        foreach (string command in commands) Host.Do(command);
    }

    /// <summary>
    /// First throws when no object has the name, so a missing object fails the test right here;
    /// with duplicate names the earliest in Engine.objects is used.
    /// </summary>
    static GameObject Obj(string name) => Engine.objects.First(o => o.name == name);
    static string Text(string name) => Obj(name).GetComponent<TextMeshProUGUI>().text;
    static bool Interactable(string name) => Obj(name).GetComponent<Button>().interactable;
    static DataController Data => GameObject.FindGameObjectWithTag("Data").GetComponent<DataController>();
    static GameController Game => Obj("Updaters").GetComponent<GameController>();
    static Vector3 Player => Obj("Player").transform.position;

    /// <summary>
    /// The Hub scene comes first so that Data, found by its tag, can take the level before the
    /// Level scene loads; the same DataController carries over, as
    /// OneDataAndOneMusicKeptAcrossScenes checks.
    /// </summary>
    static void Level(int level)
    {
        Run("scene Hub", "frames 1");
        Data.currLevel = level;
        Run("scene Level", "frames 1");
    }

    [Fact]
    public void ALevelIsSetUpFromTheTable()
    {
        // Level 4 starts the player at 50 and sets the goal to 450, with ten foods under
        // DropContainer whose third child, a Starfruit, sits at x = 7.7.
        Level(4);
        Assert.Equal(("Start\n---\n50 Cals", "Goal\n---\n450 Cals", "Goal: 450", "Cals: 50"),
            (Text("Start Cals"), Text("Goal Cals"), Text("Top Banner Goal"), Text("Player Cals")));
        var foods = Obj("DropContainer").transform;
        Assert.Equal(10, foods.childCount);
        Assert.Equal("Starfruit(Clone)", foods.GetChild(2).gameObject.name);
        Assert.Equal(7.7f, foods.GetChild(2).position.x, 3);
    }

    [Fact]
    public void WalkingIntoAFoodEatsIt()
    {
        Level(1);
        // Seventy frames of walking right is enough to reach the chicken, which takes level 1 to
        // 400 and is deactivated instead of destroyed.
        Run("press RightArrow", "frames 70");
        Assert.Equal("Cals: 400", Text("Player Cals"));
        Assert.Contains("Sound: CollectFood at volume 1", Printed());
        Assert.False(Obj("Chicken(Clone)").activeSelf);
    }

    [Theory]
    [InlineData(DropController.Operation.Add, 407)]
    [InlineData(DropController.Operation.Sub, 393)]
    [InlineData(DropController.Operation.Mult, 2800)]
    [InlineData(DropController.Operation.Div, 57)]
    public void EachFoodOperationAppliesItsValue(DropController.Operation op, int calories)
    {
        Level(1);
        // With 400 calories and a value of 7: 407, 393 and 2800, and 400 / 7 = 57.14, which the
        // test expects as 57.
        Game.setPlayerCals(400);
        var food = Obj("Chicken(Clone)");
        food.GetComponent<DropController>().op = op;
        food.GetComponent<DropController>().dropVal = 7;
        // Placing the player on the food's position makes one frame enough for the pickup.
        Obj("Player").transform.position = food.transform.position;
        Run("frames 1");
        Assert.Equal(calories, Game.getPlayerCals());
    }

    [Fact]
    public void AClickOnAFoodShowsItsLabelAboveIt()
    {
        Level(1);
        Vector3 food = Obj("Chicken(Clone)").transform.position;
        // The click goes in screen pixels, so the food's world position is converted through the
        // camera's own mapping.
        Vector3 screen = Camera.main.WorldToScreenPoint(food);
        Run($"click {screen.x} {screen.y}", "frames 1");
        Assert.Equal("Chicken: +400 Cals", Text("Food Description"));
        // The label is placed half a unit above the food.
        Assert.Equal(food.y + .5f, Obj("Food Description").transform.position.y, 3);
    }

    [Fact]
    public void ReachingTheEndWithTheGoalWins()
    {
        Level(1);
        // 130 frames carry the player past the chicken to the end; 400 equals the goal, so the
        // level is won and highestLevel rises to 1.
        Run("press RightArrow", "frames 130");
        Assert.Contains("Sound: Success", Printed());
        Assert.Equal("Level\nCompleted!", Text("Banner"));
        // 182 / 255 is the green channel of the win colour, compared to three places.
        Assert.Equal(182 / 255f, Obj("ButtonsBackground").GetComponent<Image>().color.g, 3);
        Assert.Equal(1, Data.highestLevel);
        Assert.True(Interactable("Next"));
    }

    [Fact]
    public void ReachingTheEndWithOtherCaloriesDoesNotWin()
    {
        Level(1);
        // Without the chicken the player reaches the end with other calories than the goal, so
        // there is no win and Next stays off.
        Obj("Chicken(Clone)").SetActive(false);
        Run("press RightArrow", "frames 130");
        Assert.DoesNotContain("Success", Printed());
        Assert.False(Interactable("Next"));
    }

    [Fact]
    public void WinningTheLastLevelLeavesNextDisabled()
    {
        // Level 18 is the last: the test uses G for the win, and Next stays disabled while
        // highestLevel stays at 0.
        Level(18);
        Run("press G", "frames 1");
        Assert.Equal("Level\nCompleted!", Text("Banner"));
        Assert.False(Interactable("Next"));
        Assert.Equal(0, Data.highestLevel);
    }

    [Fact]
    public void CaloriesBelowZeroLose()
    {
        // Forty frames on level 6 reach a food that takes the calories to -300, which loses and
        // sets the static PAUSED flag.
        Level(6);
        Run("press RightArrow", "frames 40");
        Assert.Equal("Cals: -300", Text("Player Cals"));
        Assert.Contains("Sound: Death", Printed());
        Assert.False(Interactable("Next"));
        Assert.True(PlayerController.PAUSED);
        // While paused, Space must not jump; two frames give the key press time to be seen.
        Run("press Space", "frames 2");
        Assert.DoesNotContain("Jump", Printed());
    }

    [Fact]
    public void NextRetryAndMenu()
    {
        Level(1);
        // Each button is followed by 60 frames so the fade and scene change finish before the
        // checks.
        Run("press G", "frames 1", "button Next", "frames 60");
        Assert.Equal((2, "Goal: 0"), (Data.currLevel, Text("Top Banner Goal")));
        Run("button Retry", "frames 60");
        // Retry keeps level 2 and starts it over at its 300 calories.
        Assert.Equal((2, "Cals: 300"), (Data.currLevel, Text("Player Cals")));
        Run("button Menu", "frames 60");
        Assert.Equal("Hub", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void KeyboardMovesJumpsAndLands()
    {
        Level(1);
        // Five frames let the player settle before the jump; 120 more are enough to land.
        Run("frames 5", "press Space", "frames 10");
        Assert.Contains("Sound: Jump", Printed());
        Assert.True(Player.y > 1);
        Run("frames 120");
        Assert.Contains("Sound: Land", Printed());
        Run("press D", "frames 10");
        // Ten frames of D give x = -1.1, and a left touch gives -2.9 below: the two are 0.9 either
        // side of -2.
        Assert.Equal(-1.1f, Player.x, 3);
        Assert.True(Camera.main.transform.position.x > 0);
        Assert.True(Obj("Player Sprite").transform.eulerAngles.z < 0);
    }

    [Fact]
    public void TouchesAndButtonsMoveAndJump()
    {
        Level(1);
        // "editor off" clears the editor flag that Play sets, so the touch and button controls are
        // used; x = 50 is on the left and 750 on the right of the screen.
        Run("editor off", "touch 50 50", "frames 10");
        Assert.Equal(-2.9f, Player.x, 3);
        Run("lift", "touch 750 50", "frames 10");
        Assert.Contains("Sound: Jump", Printed());
        Assert.True(Player.y > 1);
        Run("lift", "frames 120", "button Right", "frames 1");
        // The Right button sets the horizontal velocity to 5.
        Assert.Equal(5, Obj("Player").GetComponent<Rigidbody2D>().velocity.x);
        Run("button Jump", "frames 10");
        Assert.True(Player.y > 1);
    }

    [Fact]
    public void AClickJumpsOnlyWithThePointerOverThePlayArea()
    {
        Level(1);
        Run("editor off", "frames 5", "pointer MovementBackground", "click 400 300", "frames 10");
        Assert.Contains("Sound: Jump", Printed());
        Assert.True(Player.y > 1);
        // With no pointer over MovementBackground the same click must not jump, so the player
        // stays at its resting height of 0.5.
        Run("frames 120", "pointer", "click 400 300", "frames 10");
        Assert.DoesNotContain("Sound: Jump", Printed());
        Assert.Equal(0.5f, Player.y, 2);
    }

    [Fact]
    public void OneDataAndOneMusicKeptAcrossScenes()
    {
        // The save has music off and money 5, so both checks below show it was read.
        File.WriteAllText(SaveFile, "{\"music\":false,\"sfx\":true,\"currLevel\":1,\"highestLevel\":0,\"money\":5,\"topScore\":0}");
        Run("scene Hub", "frames 1");
        var data = Data;
        var music = GameObject.FindGameObjectWithTag("Background Music");
        Run("scene Level", "frames 1");
        Assert.Same(data, Data);
        Assert.Equal(5, Data.money);
        Assert.Same(music, Engine.objects.Single(o => o.name == "Background Music"));
        // Music off sets the volume of the one kept Background Music object to 0.
        Assert.Equal(0, music.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void TogglingMusicSetsItsVolumeAndIconAndIsSaved()
    {
        // One press of Music turns it off, so music starts on; "quit" writes both off values to
        // the save file.
        Run("scene Hub", "frames 1", "button Music");
        Assert.Equal(0, Obj("Background Music").GetComponent<AudioSource>().volume);
        Assert.Equal("musicOff", Obj("Music").GetComponent<Image>().sprite.name);
        Run("button SFX Toggle");
        Assert.Equal("sfxOff", Obj("SFX Toggle").GetComponent<Image>().sprite.name);
        Run("quit");
        Assert.Contains("\"music\":false,\"sfx\":false", File.ReadAllText(SaveFile));
    }

    [Fact]
    public void EffectsPlayAtTheSfxVolume()
    {
        Run("scene Hub", "frames 1", "button Level 1");
        Assert.Contains("Sound: Selection at volume 1", Printed());
        // With effects off, the Selection sound plays at volume 0 instead of being skipped.
        Run("button SFX Toggle", "button Level 1");
        Assert.Contains("Sound: Selection at volume 0", Printed());
    }

    [Fact]
    public void ScenesFadeInFadeOutAndFadePartly()
    {
        Run("scene Hub", "frames 1");
        var fade = Obj("Fade").GetComponent<Image>();
        Assert.True(fade.color.a > 0.9f);
        Data.currLevel = 5;
        // Play resets currLevel to 1 although it was set to 5, and fades out over 30 frames before
        // the Level scene is active.
        Run("frames 30", "button Play");
        Assert.True(fade.color.a < 0.1f);
        Assert.Equal(1, Data.currLevel);
        Run("frames 30");
        Assert.Equal("Level", SceneManager.GetActiveScene().name);
        Run("frames 30", "button Pause", "frames 30");
        // Pause fades only partly, to an alpha of 0.32.
        Assert.Equal(0.32f, Obj("Fade").GetComponent<Image>().color.a, 2);
    }

    [Fact]
    public void LevelSelectUnlocksUpToHighestLevelAndPlaysTheChoice()
    {
        File.WriteAllText(SaveFile, "{\"music\":true,\"sfx\":true,\"currLevel\":1,\"highestLevel\":2,\"money\":10,\"topScore\":0}");
        Run("scene Hub", "frames 1");
        Assert.Equal("Level 4", Obj("Level 4").transform.GetChild(0).GetComponent<TextMeshProUGUI>().text);
        // With highestLevel 2, levels 1 to 3 are open: one level past the highest is unlocked.
        Assert.Equal(new[] { true, true, true, false }, new[] { 1, 2, 3, 4 }.Select(i => Interactable("Level " + i)));
        // Level 4 is locked, so only the Level 3 click loads a level, whose goal is 700.
        Run("button Level 4", "button Level 3", "frames 30");
        Assert.Equal("Goal: 700", Text("Top Banner Goal"));
    }

    [Fact]
    public void KeyNAddsARoomJustRightOfTheCurrentOne()
    {
        Run("scene Rooms", "frames 1", "press N", "frames 1");
        var backgrounds = Engine.objects.Where(o => o.name == "Background").Select(o => o.transform.position).ToList();
        Assert.Equal(2, backgrounds.Count);
        // 17.78 is 10 × 16 / 9, so the new room starts one room width to the right, at the same
        // height.
        Assert.Equal(17.78f, backgrounds[1].x, 3);
        Assert.Equal(backgrounds[0].y, backgrounds[1].y);
    }

    [Fact]
    public void APlatformEveryTwoSecondsMovesLeft()
    {
        Run("scene Rooms");
        // The first platform is awaited frame by frame, up to 110 frames.
        for (int frame = 0; frame < 110 && !Engine.objects.Any(o => o.name == "Platform(Clone)"); frame++) Run("frames 1");
        var platform = Obj("Platform(Clone)");
        Assert.Equal(0, platform.transform.position.z);  // on the world's plane, in front of the camera
        Run("frames 8");
        // 800 × 5 / 480 is 8.33, half the screen width in world units, so the new platform is
        // still on screen, right of x = 7.
        Assert.InRange(platform.transform.position.x, 7, 800 * 5 / 480f);
        var size = platform.GetComponent<SpriteRenderer>().size;
        Assert.InRange(size.x, 5, 29);
        Assert.Equal(0.6f, size.y);
        Assert.InRange(platform.transform.position.y, -5, 5);
        float x = platform.transform.position.x;
        Run("frames 100");
        // A hundred frames move it 11.2 to the left, 5.6 units per second over the two seconds in
        // which the second platform appears.
        Assert.Equal(x - 5.6f * 2, platform.transform.position.x, 2);
        Assert.Equal(2, Engine.objects.Count(o => o.name == "Platform(Clone)"));
    }

    [Fact]
    public void FoodsSpinInPlace()
    {
        Level(1);
        var food = Obj("Chicken(Clone)").transform;
        Vector3 at = food.position;
        Run("frames 10");
        // Ten frames turn the food to -33 degrees, -3.3 a frame, while it stays where it was.
        Assert.Equal(-33, food.eulerAngles.z);
        Assert.Equal(at, food.position);
    }
}

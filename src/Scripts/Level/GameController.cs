/*
 * Builds the current level from a fixed table: it picks the start and goal calories and the ten
 * foods for DataController's currLevel, places the food prefabs under DropContainer and fills in
 * the UI text. Food pickups change the running calorie total through setPlayerCals and
 * getPlayerCals, and the end trigger compares that total with goalCals. Update refreshes the total
 * on screen and, when it goes negative, opens the options panel as a loss. playerWon opens the
 * panel as a win, and nextLevel advances currLevel for the next load. optionsSetup sets
 * PlayerController.PAUSED, which stops player input.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Start replaces this with the number of levels in the table, which is 18.
    /// </summary>
    public static int MAX_LEVELS = 14;
    public DataController dc;
    private SFXController sfx;
    //Holds all drop prefabs
    public GameObject DropContainer;

    //Prefabs
    public GameObject Blank;
    public GameObject Chicken;
    public GameObject Salad;
    public GameObject Hamburger;
    public GameObject Starfruit;

    //Levels data structure that holds start, goal, and prefabs
    private List<Level> levels;

    //UI text objects
    public GameObject StartCalsText;
    public GameObject GoalCalsText;
    public GameObject PlayerCalsText;
    public GameObject TopBannerGoalCalsText;

    private TextMeshProUGUI playerCalsTextMesh;
    public int startCals;
    public int goalCals;
    private int playerCals;

    //Game options
    private bool showOptions;
    public GameObject Options;
    public GameObject ButtonsBackground;
    public GameObject NextButton;

    /// <summary>
    /// Each level's objs array and foodCoords must hold at least this many entries, since index i
    /// is used in both.
    /// </summary>
    private int maxFoods = 10;
    /// <summary>
    /// These positions are local to DropContainer.
    /// </summary>
    private Vector3[] foodCoords = {new Vector3(1.48f, .68f), new Vector3(4.63f, .83f), new Vector3(7.7f, .7f), 
        new Vector3(2.08f, 3.76f), new Vector3(3.99f, 3.81f), new Vector3(5.84f, 3.76f), new Vector3(8.37f, 8.66f), 
        new Vector3(12.46f, 8.63f), new Vector3(24.12f, -8.33f), new Vector3(26.31f, -1.93f)};

    /// <summary>
    /// One table row: the starting calories, the goal calories, and the prefab to place at each
    /// food position.
    /// </summary>
    private struct Level
    {
        public int Start;
        public int Goal;
        public GameObject[] objs;
        public Level(int _Start, int _Goal, GameObject[] _objs)
        {
            Start = _Start;
            Goal = _Goal;
            objs = _objs;
        }
    };
    // Start is called before the first frame update
    void Start()
    {
        dc = GameObject.FindGameObjectWithTag("Data").GetComponent<DataController>();
        sfx = GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>();
        levels = new List<Level>();

        //Manually set levels
        levels.Add(new Level(0, 400, new GameObject[] { Blank, Chicken, Blank, Blank, Blank, Blank, Blank, Blank, Blank, Blank }));
        levels.Add(new Level(300, 0, new GameObject[] { Blank, Salad, Blank, Blank, Blank, Blank, Blank, Blank, Blank, Blank }));
        levels.Add(new Level(0, 700, new GameObject[] { Blank, Hamburger, Blank, Blank, Blank, Blank, Blank, Blank, Blank, Blank }));
        levels.Add(new Level(50, 450, new GameObject[] { Starfruit, Blank, Starfruit, Blank, Blank, Blank, Blank, Blank, Blank, Blank }));
        levels.Add(new Level(0, 100, new GameObject[] { Chicken, Blank, Salad, Blank, Blank, Blank, Blank, Blank, Blank, Blank }));
        levels.Add(new Level(0, 100, new GameObject[] { Salad, Blank, Chicken, Blank, Blank, Blank, Blank, Blank, Blank, Blank }));

        levels.Add(new Level(0, 1200, new GameObject[] { Starfruit, Salad, Chicken, Blank, Blank, Blank, Blank, Blank, Blank, Blank }));
        levels.Add(new Level(0, 900, new GameObject[] { Starfruit, Salad, Chicken, Blank, Blank, Blank, Blank, Blank, Blank, Blank }));
        levels.Add(new Level(0, 1600, new GameObject[] { Starfruit, Salad, Chicken, Blank, Blank, Blank, Blank, Blank, Blank, Hamburger }));
        levels.Add(new Level(0, 4800, new GameObject[] { Starfruit, Salad, Chicken, Blank, Blank, Blank, Blank, Blank, Hamburger, Starfruit }));
        levels.Add(new Level(0, 4800, new GameObject[] { Starfruit, Salad, Chicken, Blank, Blank, Blank, Blank, Blank, Starfruit, Hamburger }));
        levels.Add(new Level(0, 3400, new GameObject[] { Starfruit, Salad, Chicken, Blank, Blank, Blank, Blank, Blank, Starfruit, Hamburger }));

        levels.Add(new Level(0, 1100, new GameObject[] { Chicken, Hamburger, Chicken, Hamburger, Chicken, Hamburger, Chicken, Hamburger, Chicken, Hamburger }));
        levels.Add(new Level(0, 1800, new GameObject[] { Chicken, Hamburger, Chicken, Hamburger, Chicken, Hamburger, Chicken, Hamburger, Chicken, Hamburger }));
        levels.Add(new Level(0, 5100, new GameObject[] { Chicken, Hamburger, Chicken, Hamburger, Chicken, Hamburger, Chicken, Hamburger, Chicken, Hamburger }));
        levels.Add(new Level(0, 5500, new GameObject[] { Chicken, Hamburger, Chicken, Hamburger, Chicken, Hamburger, Chicken, Hamburger, Chicken, Hamburger }));

        levels.Add(new Level(0, 38500, new GameObject[] { Salad, Hamburger, Chicken, Chicken, Starfruit, Chicken, Hamburger, Starfruit, Starfruit, Chicken }));
        levels.Add(new Level(0, 2624400, new GameObject[] { Hamburger, Salad, Starfruit, Starfruit, Starfruit, Starfruit, Starfruit, Starfruit, Starfruit, Starfruit }));



        GameController.MAX_LEVELS = levels.Count;
        //update counts & set prefabs
        startCals = levels[dc.currLevel - 1].Start;
        // currLevel counts from 1, so it must lie between 1 and the table size; level 1 reads
        // index 0.
        goalCals = levels[dc.currLevel - 1].Goal;
        for (int i = 0; i < maxFoods; i++)
        {
            // Spawning at foodCoords, then setting localPosition after parenting, keeps each food
            // at that offset from DropContainer wherever the container sits.
            GameObject prefabObj = Instantiate(levels[dc.currLevel - 1].objs[i], foodCoords[i], Quaternion.identity);
            prefabObj.transform.SetParent(DropContainer.transform);
            prefabObj.transform.localPosition = foodCoords[i];
        }
        //set UI text accordingly
        StartCalsText.GetComponent<TextMeshProUGUI>().text = "Start\n---\n" + startCals + " Cals";
        GoalCalsText.GetComponent<TextMeshProUGUI>().text = "Goal\n---\n" + goalCals + " Cals";
        TopBannerGoalCalsText.GetComponent<TextMeshProUGUI>().text = "Goal: " + goalCals;

        playerCalsTextMesh = PlayerCalsText.GetComponent<TextMeshProUGUI>();
        playerCals = startCals;

        //mid-level options
        showOptions = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (!showOptions)
        {
            playerCalsTextMesh.text = "Cals: " + playerCals;
            // Once optionsSetup sets showOptions, this branch no longer runs, so the death sound
            // and the disabled Next button happen only once per loss.
            if(playerCals < 0)
            {
                sfx.playDeath();
                NextButton.GetComponent<Button>().interactable = false;
                optionsSetup();
            }
        }
        else
        {
            // Moving half the remaining distance each frame eases the panel to the center: 400
            // units away becomes 200, then 100, and so on.
            ButtonsBackground.transform.localPosition = Vector3.Lerp(ButtonsBackground.transform.localPosition, new Vector3(0,0,0), .5f);
        }
    }

    //setters
    public void setPlayerCals(int val)
    {
        // There is no range check here; DropController may pass negative values, which Update
        // treats as a loss.
        playerCals = val;
    }

    //getters
    public int getPlayerCals()
    {
        return playerCals;
    }

    private void optionsSetup()
    {
        // Setting raycastTarget lets the Options image receive pointer events.
        PlayerController.PAUSED = true;
        showOptions = true;
        Options.GetComponent<Image>().raycastTarget = true;
    }
    /// <summary>
    /// Called from EndTriggerController, either on its goal check or by its G key.
    /// </summary>
    public void playerWon()
    {
        Debug.Log(dc.currLevel + " " + MAX_LEVELS);
        // Progress is recorded only below the last level: finishing level 3 with highestLevel 2
        // stores 3, but finishing level 18 leaves highestLevel unchanged.
        if (dc.currLevel > dc.highestLevel && dc.currLevel < MAX_LEVELS)
        {
            dc.highestLevel = dc.currLevel;
        }
        // Next stays disabled on the last level because no later table entry exists.
        if (dc.currLevel < MAX_LEVELS)
        {
            NextButton.GetComponent<Button>().interactable = true;
        }
        else
        {
            NextButton.GetComponent<Button>().interactable = false;
        }
        ButtonsBackground.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = "Level\nCompleted!";
        ButtonsBackground.GetComponent<Image>().color = new Color32(52, 182, 91, 184);
        optionsSetup();
    }
    public void nextLevel()
    {
        // DataController persists across scene loads, so the incremented currLevel is the value
        // the next Start reads to choose the level.
        dc.currLevel++;
        GetComponent<SceneChanger>().resetScene();
    }
}

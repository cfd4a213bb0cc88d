/*
 * Gives each food pickup an arithmetic effect on the player's calories held by GameController.
 * Clicking the food shows a label above it, such as "Chicken: +100 Cals". When the player touches
 * it, the operation is applied once, a sound plays and the food is hidden.
 */
using UnityEngine;
using TMPro;

public class DropController : MonoBehaviour 
{
    public enum Operation {Mult, Div, Add, Sub}
    public enum Food {Chicken, Salad, Hamburger, Starfruit}

    private GameController gc;
    private SFXController sfx;
    public int dropVal;
    public Operation op;
    public Food foodName;
    private GameObject foodDescription;
    private TextMeshProUGUI foodDescriptionText;
    // Start is called before the first frame update
    private void Start()
    {
        gc = GameObject.FindGameObjectWithTag("Updaters").GetComponent<GameController>();
        sfx = GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>();
        foodDescription = GameObject.FindGameObjectWithTag("Food Description");
        foodDescriptionText = foodDescription.GetComponent<TextMeshProUGUI>();
    }

    // Update is called once per frame
    private void Update()
    {
        Vector3 mouse = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))
        {
            // The Vector2 cast drops the z from ScreenToWorldPoint before the bounds test.
            if (gameObject.GetComponent<Collider2D>().bounds.Contains((Vector2)mouse))
            {
                Debug.Log("heyya");
                // With op Mult and dropVal 2, the label reads "Salad: x2 Cals".
                foodDescriptionText.text = foodName.ToString() + ": " + getValue() + dropVal + " Cals";
                foodDescription.transform.position = new Vector3(transform.position.x, transform.position.y + .5f);
            }
        }
    }
    /// <summary>
    /// Any op that is not Mult, Div or Add falls through to "-", which is Sub.
    /// </summary>
    private string getValue()
    {
        if(op == Operation.Mult)
        {
            return "x";
        }
        else if(op == Operation.Div)
        {
            return "/";
        }
        else if(op == Operation.Add)
        {
            return "+";
        }
        else
        {
            return "-";
        }
    }
    private void OnTriggerEnter2D(Collider2D other)
    {
        //if collides with player
        if (other.gameObject.tag == "Player")
        {
            if (op == Operation.Mult)
            {
                gc.setPlayerCals(gc.getPlayerCals() * dropVal);
            }
            else if (op == Operation.Div)
            {
                // Integer division truncates, so 450 / 100 gives 4; dropVal must not be zero here.
                gc.setPlayerCals(gc.getPlayerCals() / dropVal);
            }
            else if (op == Operation.Add)
            {
                gc.setPlayerCals(gc.getPlayerCals() + dropVal);
            }
            else if (op == Operation.Sub)
            {
                gc.setPlayerCals(gc.getPlayerCals() - dropVal);
            }
            sfx.playCollectedFood();
            // Deactivating the food stops the trigger from firing again.
            gameObject.SetActive(false);
        }
    }
}

using UnityEngine;

public class EndTriggerController : MonoBehaviour
{
    public GameObject Updaters;
    private GameController gc;
    private SFXController sfx;
    // Start is called before the first frame update
    void Start()
    {
        gc = Updaters.GetComponent<GameController>();
        sfx = GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>();
    }

    // Update is called once per frame
    void Update()
    {
        // G wins without checking calories.
        if (Input.GetKeyDown(KeyCode.G))
        {
            sfx.playSuccess();
            gc.playerWon();
        }
    }
    //On collision with goaltext
    private void OnTriggerEnter2D(Collider2D other)
    {
        Debug.Log("detected");
        // Any collider entering runs this. The level is won only if calories exactly equal the
        // goal at that moment.
        if(gc.goalCals == gc.getPlayerCals())
        {
            sfx.playSuccess();
            gc.playerWon();
        }
    }
}

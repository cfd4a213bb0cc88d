/*
 * Labels each child of Content as "Level N" by its position, enables those within dc.highestLevel,
 * and on click stores the button's level number in dc.currLevel.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class LevelSelectController : MonoBehaviour
{
    public DataController dc;
    public GameObject Content;

    void Start()
    {
        dc = GameObject.FindGameObjectWithTag("Data").GetComponent<DataController>();
        for (int i = 0; i < Content.transform.childCount; i++)
        {
            var child = Content.transform.GetChild(i).gameObject;
            child.transform.GetChild(0).GetComponent<TextMeshProUGUI>().text = "Level " + (i+1);
            var childButton = child.GetComponent<Button>();
            // i is 0-based, so a highestLevel of 2 enables Levels 1–3.
            if(i <= dc.highestLevel)
            {
                childButton.interactable = true;
            }
            childButton.onClick.AddListener(() => {
                // The sibling index is read when the button is clicked, so it follows the button's
                // current position.
                dc.currLevel = childButton.transform.GetSiblingIndex() + 1;
            } );
        }
    }

    void Update()
    {
        
    }
}

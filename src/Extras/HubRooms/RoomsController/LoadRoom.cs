/*
 * Pressing N spawns a copy of the room prefab, places its background against the right edge of the
 * current room's background, and makes the new room current, so repeated presses chain rooms to
 * the right.
 */
using UnityEngine;

public class LoadRoom : MonoBehaviour
{
    public GameObject currRoom;
    public GameObject room1;
    private bool openNextRoom;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.N))
        {
            openNextRoom = true;
        }
        if(openNextRoom)
        {
            
            Debug.Log(currRoom.transform.GetChild(0).GetComponent<SpriteRenderer>().bounds.size);
            GameObject createRoom = Instantiate(room1);
            // The first child of both rooms must carry a SpriteRenderer, because its bounds give
            // the widths used below.
            GameObject currBackground = currRoom.transform.GetChild(0).gameObject;
            GameObject newBackground = createRoom.transform.GetChild(0).gameObject;
            // The two centers sit half of each width apart, so the edges touch; backgrounds 10 and
            // 20 wide give an offset of 15.
            float offSetX = newBackground.GetComponent<SpriteRenderer>().bounds.size.x / 2
                + currBackground.GetComponent<SpriteRenderer>().bounds.size.x / 2;

            newBackground.transform.position = new Vector3(currBackground.transform.position.x + offSetX, 0);
            newBackground.transform.position = new Vector3(newBackground.transform.position.x, currBackground.transform.position.y);
            createRoom.transform.position = new Vector3(0, 0);
            currRoom = createRoom;
            openNextRoom = false;
        }
    }
}

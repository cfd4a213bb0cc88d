using UnityEngine;

public class test : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 pos = transform.position;
        // Moves left at 5.6 units per second whatever the frame rate. z is reset to 0.
        transform.position = new Vector3(pos.x - 5.6f * Time.deltaTime, pos.y);
    }
}

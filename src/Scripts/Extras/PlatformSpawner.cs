/*
 * Every two seconds, spawns a platform just past the right screen edge at a random height, with a
 * random whole-number width from 5 to 29 and the fixed height PLAT_HEIGHT.
 */
using UnityEngine;

public class PlatformSpawner : MonoBehaviour
{
    public GameObject platformObj;
    private float lastTime;
    public static float PLAT_HEIGHT = .6f;
    // Start is called before the first frame update
    void Start()
    {
        lastTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.time - lastTime > 2f)
        {
            lastTime = Time.time;
            // Using the negated camera z as the depth puts the point on the z = 0 plane once it is
            // converted to world space.
            Vector3 spawnPosition = new Vector3(Screen.width, Random.Range(0, Screen.height), -Camera.main.transform.position.z);
            spawnPosition = Camera.main.ScreenToWorldPoint(spawnPosition);
            GameObject platform = Instantiate(platformObj, spawnPosition, Quaternion.identity);
            platform.GetComponent<SpriteRenderer>().size = new Vector2(Random.Range(5, 30), PLAT_HEIGHT);
        }
    }
}

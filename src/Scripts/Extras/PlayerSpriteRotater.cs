using UnityEngine;

/// <summary>
/// This has no behaviour yet, since Start and FixedUpdate are both empty.
/// </summary>
public class PlayerSpriteRotater : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void FixedUpdate()
    {
    }
}

using UnityEngine;
//Attatched to food objects on waiting pad
public class RotateInPlace : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void FixedUpdate()
    {
        // 3 degrees clockwise per physics step, which is 150°/s at Unity's default 0.02 s step.
        transform.Rotate(Vector3.back * 3);
    }
}

using UnityEngine;
using UnityEngine.EventSystems;

//Handles whether or not the cursor/touch is inbounds. 
public class MovementBackgroundController : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    public GameObject Player;
    private PlayerController pc;
    void Start()
    {
        pc = Player.GetComponent<PlayerController>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Entering allows tap-to-jump and leaving blocks it, so taps outside this element don't jump.
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        Debug.Log("The cursor entered the selectable UI element.");
        pc.jumpInBounds = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Debug.Log("cursor exit");
        pc.jumpInBounds = false;
    }
}

using UnityEngine;

public class PlayerController : MonoBehaviour
{
    //Local classes
    public GameObject Left;
    public GameObject Right;
    public GameObject Jump;
    public bool testingTouchControls;
    /// <summary>
    /// Static, so one value is shared by every instance and outlives scene loads. Start clears it
    /// because GameController sets it when a level ends.
    /// </summary>
    public static bool PAUSED;

    private float moveSpeed = 5f;
    //When inBounds is true, restricts next level button and player from jumping when they press down. 
    public bool usingTouches = true;
    public GameObject mainCam;
    private Vector3 offset;
    private float groundRadius = .2f;
    public LayerMask whatIsGround;
    public Transform groundCheck;
    private float jumpForce = 500f;
    private bool grounded = true;
    private Rigidbody2D rb;
    private bool moving;
    public bool inBounds;
    public bool leftInBounds;
    public bool rightInBounds;
    public bool jumpInBounds;

    //For the character to decide if its moving right or left.
    private float movementVector;

    //touch
    private Touch movementTouch;
    private float buttonWidth;
    Rect rect1;
    Rect rect2;
    Rect rect3;

    //Sfx
    private SFXController sfx;
    // Start is called before the first frame update
    void Start()
    {
        // Forced off on every start, whatever the Inspector says.
        testingTouchControls = false;
        PAUSED = false;
        // The camera keeps the player offset found in the scene layout.
        offset = mainCam.transform.position - transform.position;
        rb = gameObject.GetComponent<Rigidbody2D>();

        // Buttons are square, a fifth of the shorter side. For example, 1080×1920 gives 216 px.
        if (Screen.width < Screen.height)
        {
            buttonWidth = Screen.width / 5f;
        }
        else
        {
            buttonWidth = Screen.height / 5f;
        }
        //Creates rectangles for collision across screen width.

        rect1 = new Rect(0, 0, buttonWidth, buttonWidth);
        // Pixel rects, origin bottom-left like touch positions: left at the corner, right beside
        // it, jump at bottom-right.
        rect2 = new Rect(buttonWidth, 0, buttonWidth, buttonWidth);
        rect3 = new Rect(Screen.width - buttonWidth, 0, buttonWidth, buttonWidth);
        //Move UI buttons to match rectangles
        Left.transform.position = new Vector3(buttonWidth / 2, buttonWidth / 2);
        // Each UI button is centred on its matching rect.
        Right.transform.position = new Vector3(buttonWidth + buttonWidth / 2, buttonWidth / 2);
        Jump.transform.position = new Vector3(Screen.width - buttonWidth / 2, buttonWidth / 2);

        sfx = GameObject.FindGameObjectWithTag("SFX").GetComponent<SFXController>();
    }

    // Update is called once per frame
    void Update()
    {
        //If not paused
        if (!PAUSED)
        {
            //Testing touch controls in editor. Need to access touches in input manager.
            if (Application.isEditor && testingTouchControls)
            {
                Debug.Log("here");
                //jump(jump controls overrides everything*)
                if (grounded && jumpInBounds && Input.GetMouseButtonDown(0))
                {
                    rb.AddForce(new Vector2(0, jumpForce));
                    sfx.playJump();
                }
                //moving = handles deciding whether to Lerp it or not.
                moving = false;
                // moving resets every frame and is set only by a touch held inside the left or
                // right rect.
                Touch[] touches = Input.touches;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    //moving left right
                    if (touches[i].phase == TouchPhase.Began || touches[i].phase == TouchPhase.Stationary || touches[i].phase == TouchPhase.Moved)
                    {
                        // With touches in both rects, the later touch in the array sets the
                        // direction.
                        if (rect1.Contains(Input.touches[i].position))
                        {
                            Debug.Log("helppp");
                            movementVector = -1;
                            moving = true;
                        }
                        else if (rect2.Contains(Input.touches[i].position))
                        {
                            Debug.Log("right");
                            movementVector = 1;
                            moving = true;
                        }
                    }
                    //Jumping
                    if (touches[i].phase == TouchPhase.Began)
                    {
                        // Only on Began, so holding the jump rect doesn't repeat jumps.
                        if (rect3.Contains(Input.touches[i].position) && grounded)
                        {
                            rb.AddForce(new Vector2(0, jumpForce));
                        }
                    }
                }
                //Change movement vector based on direction player is facing. 
                rb.velocity = new Vector2(movementVector * moveSpeed, rb.velocity.y);
                //Lerp movement vector to smoothly decrease movement vector.
                if (!moving)
                {
                    // Keeps 80% per frame, for example 1 → 0.8 → 0.64, easing to a stop without
                    // ever reaching exactly 0.
                    movementVector = Mathf.Lerp(movementVector, 0, .2f);
                }
            }
            else if (Application.isEditor)
            {
                //Default movement controls for testing in editor
                //Jump
                if (grounded && Input.GetKeyDown(KeyCode.Space))
                {
                    // Editor keyboard: Space jumps when grounded, and the Horizontal axis sets
                    // speed directly with no extra easing.
                    rb.AddForce(new Vector2(0, jumpForce));
                    sfx.playJump();
                }
                //Left right
                //Calculate movement veector
                movementVector = Input.GetAxis("Horizontal");
                //Update speed.
                rb.velocity = new Vector2(movementVector * moveSpeed, rb.velocity.y);
            }
            else
            {
                //Not in editor DEPLOY.
                //jump
                if (grounded && jumpInBounds && Input.GetMouseButtonDown(0))
                {
                    rb.AddForce(new Vector2(0, jumpForce));
                    sfx.playJump();
                }
                moving = false;
                //Touches rect 1, 2, 3. 
                Touch[] touches = Input.touches;
                for (int i = 0; i < Input.touchCount; i++)
                {
                    //Moving left right
                    if (touches[i].phase == TouchPhase.Began || touches[i].phase == TouchPhase.Stationary || touches[i].phase == TouchPhase.Moved)
                    {
                        // Device build. Held touches in the left or right rect steer, and the last
                        // matching touch wins.
                        if (rect1.Contains(Input.touches[i].position))
                        {
                            Debug.Log("helppp");
                            movementVector = -1;
                            moving = true;
                        }
                        else if (rect2.Contains(Input.touches[i].position))
                        {
                            Debug.Log("right");
                            movementVector = 1;
                            moving = true;
                        }
                    }
                    //Jump when touch begins. 
                    if (touches[i].phase == TouchPhase.Began)
                    {
                        // Jumps only on the frame a touch begins inside the jump rect while
                        // grounded.
                        if (rect3.Contains(Input.touches[i].position) && grounded)
                        {
                            rb.AddForce(new Vector2(0, jumpForce));
                            sfx.playJump();
                        }
                    }
                }
                //Update movement vector based on movement style
                rb.velocity = new Vector2(movementVector * moveSpeed, rb.velocity.y);
                // Eases the speed down once no steering touch is held.
                if (!moving)
                {
                    movementVector = Mathf.Lerp(movementVector, 0, .2f);
                }
            }
        }
    }
    //Handles movement speed for the player and camera
    private void FixedUpdate()
    {
        //Have the camera follow the player's x and y
        mainCam.transform.position = Vector3.Lerp(mainCam.transform.position, transform.position + offset, .2f);

        // Saved before the recheck, so landing is seen only on the change from airborne to
        // grounded.
        bool wasGrounded = grounded;
        //Handles collision, can be jumped on and jumped from if above object. 
        grounded = (Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround) != null);
        if(!wasGrounded && grounded)
        {
            // The landing sound plays only while moving downward.
            if(rb.velocity.y < 0)
            {
                sfx.playLand();
            }
        }

        //Rotates the player child to have a rolling effect.
        gameObject.transform.GetChild(0).Rotate(Vector3.back * rb.velocity.x);
    }

    /// <summary>
    /// Sets the direction. In the touch branches it then eases to zero unless a rect is held.
    /// </summary>
    public void setMovementVector(float val)
    {
        movementVector = val;
    }
    //Button versions.
    public void jump()
    {
        // Jumps only when grounded and plays no sound.
        if (grounded)
        {
            rb.AddForce(new Vector2(0, jumpForce));
        }
    }
}

/*
 * Charges a jump while space is held and launches the body when it is released. It keeps the
 * Animator's bools and the clip's playback speed in step with the press: pressing space sets the
 * flags that let the charge grow, and releasing it spends the charge as force.
 */
using UnityEngine;

public class animate : MonoBehaviour
{
    private float BasicMoveForce = 50;
    private float BasicDirection = 100;
    private float counter = 1;
    private float MoveForce;
    private float MoveDirection;
    public Animator anime;
    public Animation ElanJump;
    private float AnimSpeed = 1;
    public bool isPressed;
    public bool isReleased;

    Rigidbody2D rb;
    // Start is called before the first frame update
    void Start()
    {
        anime = gameObject.GetComponent<Animator>();
        rb = gameObject.GetComponent<Rigidbody2D>();
        // Starts the clip at speed 1 so it plays forward before any key press.
        ElanJump["elan-jump"].speed = AnimSpeed;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("space"))
        {
            anime.SetBool("isPressed", true);
            anime.SetBool("isReleased", false);
            isPressed = true;
            isReleased = false;
        }

        // Charge rises 6 per second up to 50; release applies counter times 50 as upward force.
        if (isPressed && counter < 50)
        {
            counter += Time.deltaTime * 6F;
            Debug.Log(counter);
        }

        if (Input.GetKeyUp("space"))
        {
            anime.SetBool("isPressed", false);
            anime.SetBool("isReleased", true);
            anime.SetBool("isReleased", true);
            MoveForce = counter * BasicMoveForce;
            MoveDirection = counter * BasicDirection;

            // The sideways push is always 30; a full charge of 50 gives 2500 upward.
            rb.AddForce(new Vector2(30, MoveForce));
            Debug.Log(MoveForce);

            // Resetting to 1 rather than 0 means even a tap gives at least 50 upward.
            counter = 1;
            isPressed = false;
            isReleased = true;
            
        }

        if(isPressed && !isReleased)
        {
            AnimSpeed = 1;
            ElanJump["elan-jump"].speed = AnimSpeed;
        }
        
        if(!isPressed && isReleased)
        {
            // A negative speed plays the clip backward at twice its normal rate after release.
            AnimSpeed = -2;
            ElanJump["elan-jump"].speed = AnimSpeed;
        }
    }
}

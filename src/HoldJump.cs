using UnityEngine;

/// <summary>
/// Charges a jump while space is held and launches the body on release; arrow keys add spin, and
/// charge state blends the animation.
/// </summary>
public class HoldJump : MonoBehaviour
{
    private float BasicMoveForce = 10;
    private float BasicDirection = 0.1f;
    private float impulseL;
    private float impulseR;
    private float jumpDirection;
    private float counter = 1;
    private float MoveForce;
    private float MoveDirection;
    public bool isPressed;
    public bool isReleased;
    private float blend;

    Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        rb = gameObject.GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown("space"))
        {
            isPressed = true;
            isReleased = false;
        }

        // Locals shadow the fields of the same name, so the fields are never written. The impulse
        // is 0.87266463 rad (50 degrees) times inertia times 2.
        float impulseL = (0.87266463f * rb.inertia * 2);
        float impulseR = -(0.87266463f * rb.inertia * 2);

        // Negated so a clockwise tilt (negative rotation) pushes right; clamped to -30..30 as the
        // horizontal force.
        float jumpDirection = rb.rotation * -1;

        float blendValue = isPressed ? 1 : 0.0f;

        if (jumpDirection > 30)
        {
            jumpDirection = 30;
        }
        else if (jumpDirection < -30) 
        {
            jumpDirection = -30;
        }

            // Charge grows 6 per second (0.1 a frame at 60 frames a second) and stops growing once
            // it reaches 50.
            if (isPressed && counter < 50)
        {
            counter += Time.deltaTime * 6F;
            Debug.Log(counter);
        }

        if (Input.GetKeyUp("space"))
        {
            MoveForce = counter * BasicMoveForce;
            MoveDirection = 0;

            rb.AddForce(new Vector2(jumpDirection, MoveForce));
            Debug.Log(MoveForce);

            counter = 1;
            isPressed = false;
            isReleased = true;
            
        }
        

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            rb.AddTorque(impulseL, ForceMode2D.Impulse);
            Debug.Log("caca");
        }

        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            rb.AddTorque(impulseR, ForceMode2D.Impulse);
            Debug.Log("caca");
        }

        // Blend moves toward 1 while space is held and back to 0 at up to 3 units per second.
        blend = Mathf.MoveTowards(blend, blendValue, Time.deltaTime * 3F);
        GetComponent<Animator>().SetFloat("Blend", blend);
    }
}

using UnityEngine;

public class PlayerInput : MonoBehaviour
{
    public float speedHorizontal = 0.05f;
    public float gravity = 0.1f;
    public float inputSpeed = 0.01f;
    private float speedVertical;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Skips frames longer than a second so a stalled frame can't trigger a hop.
        if(Input.GetKeyUp(KeyCode.Space) && Time.deltaTime < 1.0f)
        {
                speedVertical = inputSpeed;
                Debug.Log("caca");
        }

        // Gravity lowers speed every frame with nothing to stop it, so the object keeps falling.
        speedVertical -= gravity * Time.deltaTime;

        transform.position +=
            new Vector3(speedHorizontal, speedVertical, 0) * Time.deltaTime;
    }
}

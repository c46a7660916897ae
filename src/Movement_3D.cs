using UnityEngine;

public class Movement_3D : MonoBehaviour
{
    [SerializeField]
    float movementSpeed = 5;
    [SerializeField]
    float jumpHeight = 1f;
    float gravityValue = -20.81f;
    float inputX;
    float inputZ;
    CharacterController cc;
    Vector3 inputVector;
    Vector3 playerVelocity;

    // Start is called before the first frame update
    void Start()
    {
        inputVector = Vector3.zero;
        cc = GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        

        // Axis values with magnitude under 0.01 are treated as zero.
        float deadzone = .01f;

        inputX = Input.GetAxis("Horizontal");
        inputZ = Input.GetAxis("Vertical");

        //deadzone code to ensure no dual movement axis
        if (inputX >= deadzone || inputX <= -deadzone)
        {
            inputVector.x = inputX;
        }
        else
        {
            inputVector.x = 0;
        }
        if (inputZ >= deadzone || inputZ <= -deadzone)
        {
            inputVector.z = inputZ;
        }
        else
        {
            inputVector.z = 0;
        }

        // Gravity accumulates every frame, divided by timeScale so falling keeps its speed under
        // slow motion; a paused frame (timeScale zero) adds none.
        if (Time.timeScale > 0)
            playerVelocity.y += gravityValue * ( Time.deltaTime / Time.timeScale);

        // Resets only downward velocity when grounded, so it does not build up while standing.
        if (cc.isGrounded && playerVelocity.y < 0)
        {
            
            playerVelocity.y = 0f;
        }
    }

    private void FixedUpdate()
    {
        // Horizontal and vertical motion are applied as two separate Move calls.
        cc.Move(inputVector * movementSpeed * (Time.fixedDeltaTime / Time.timeScale));
        cc.Move(playerVelocity * Time.fixedDeltaTime);
    }

    public float getInputX()
    {
        return inputX;
    }
    public float getInputZ()
    {
        return inputZ;
    }
}

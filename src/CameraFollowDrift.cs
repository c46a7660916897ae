using UnityEngine;

public class CameraFollowDrift : MonoBehaviour
{
    public GameObject target;
    public float damping = 1;
    public float verticalMovementThreshhold;
    Vector3 offset;
    Vector3 originalPosition;

    public float alternateHeightOffset;
    
    // Start is called before the first frame update
    void Start()
    {
        //Calculate and store the offset value by getting the distance between the player's position and camera's position.
        offset = transform.position - target.transform.position;
        // Only the y of this start position is used later, as the fixed height below the
        // threshold.
        originalPosition = transform.position;
    }

    // LateUpdate is called after Update each frame
    void LateUpdate ()
    {
        // Sets the position of the camera as the player position added to the distance offset.
        Vector3 desiredPosition = target.transform.position + offset;
        // Below the threshold the camera keeps its starting height; above it, it rises with the
        // target plus alternateHeightOffset.
        if(desiredPosition.y < verticalMovementThreshhold)
        {
            desiredPosition.y = originalPosition.y;
        }else
        {
            desiredPosition.y = target.transform.position.y + alternateHeightOffset;
        }
        // Lerp factor is deltaTime times damping, so it eases toward the target; with damping 1 at
        // 60 fps it closes about a sixtieth of the gap per frame.
        Vector3 position = Vector3.Lerp(transform.position, desiredPosition, Time.deltaTime * damping);
        transform.position = position;
   
        // Keeps the player in view.
        transform.LookAt(target.transform.position);
    }



}

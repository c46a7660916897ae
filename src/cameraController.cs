using UnityEngine;

public class cameraController : MonoBehaviour
{
    public GameObject player;

    /// <summary>
    /// Offset is fixed at Start, so the camera keeps the same relative position and never rotates
    /// with the player.
    /// </summary>
    Vector3 offset;

    //has to be lateUpdate once the camera is turned into a child of the player
    private void Start()
    {
        //Calculate and store the offset value by getting the distance between the player's position and camera's position.
        offset = transform.position - player.transform.position;
    }

    /// <summary>
    /// Runs in LateUpdate so it uses the player position after this frame's movement.
    /// </summary>
    void LateUpdate()
    {

        // Set camera position
        transform.position = player.transform.position + offset;

    }
}

using UnityEngine;

/// <summary>
/// Eases the camera toward a destination object while always facing a focus object.
/// </summary>
public class CameraFollowDrift_ThirdPerson : MonoBehaviour
{
    GameObject CameraDestination;
    [SerializeField]
    GameObject CameraDestination3D;
    public GameObject CameraFocus;
    public float damping = 1;
    Vector3 offset;

    // Start is called before the first frame update
    void Start()
    {
        // The destination is reset to the 3D one here and again each LateUpdate, so it cannot be
        // swapped away for more than one frame.
        CameraDestination = CameraDestination3D;
    }

    // LateUpdate is called after Update each frame
    void LateUpdate ()
    {
        
        Vector3 desiredPosition = CameraDestination.transform.position;
        
        // Same easing as CameraFollowDrift: each frame moves a deltaTime times damping fraction of
        // the remaining distance.
        Vector3 position = Vector3.Lerp(transform.position, desiredPosition, Time.deltaTime * damping);
        transform.position = position;
        
        transform.LookAt(CameraFocus.transform.position);
        CameraDestination = CameraDestination3D;
    }



}

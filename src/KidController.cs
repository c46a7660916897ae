using UnityEngine;

public class KidController : MonoBehaviour
{
    Vector3 lastPosition;
    bool moving;
    // Start is called before the first frame update
    void Start()
    {
        lastPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        moving = transform.position != lastPosition;
        lastPosition = transform.position;
    }

    public bool isMoving()
    {
        // Whether the position changed since the last frame.
        return moving;
    }
    
}

using UnityEngine;

public class KidController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public bool isMoving()
    {
        // Always returns false, so KidAnimationController never sets IsWalking.
        return false;
    }
    
}

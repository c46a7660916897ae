using UnityEngine;

public class KidAnimationController : MonoBehaviour
{
    [SerializeField] private Animator animator;
    private KidController kidController;
    // Start is called before the first frame update
    void Start()
    {
        kidController = GetComponent<KidController>();
    }

    // Update is called once per frame
    void Update()
    {
        // IsWalking is only ever set true here, never reset to false.
        if (kidController.isMoving())
            animator.SetBool("IsWalking", true);
    }
}

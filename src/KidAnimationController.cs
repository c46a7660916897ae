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
        if (kidController.isMoving())
            animator.SetBool("IsWalking", true);
        else
            animator.SetBool("IsWalking", false);
    }
}

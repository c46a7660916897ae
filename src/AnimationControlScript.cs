/*
 * Each frame, sets animator flags from the sibling movement component's input and from the fire
 * buttons; while a weapon is equipped, Fire1 and Fire2 set their attack flags and activate their
 * matching attack objects.
 */
using UnityEngine;

public class AnimationControlScript : MonoBehaviour
{
    [SerializeField] private Animator animator;
    private Movement_3D inputMovement;
    
    [SerializeField] private WeaponController weaponController;
    
    [SerializeField] private GameObject attack1;
    [SerializeField] private GameObject attack2;
    // Start is called before the first frame update
    void Start()
    {
        inputMovement = GetComponent<Movement_3D>();
    }

    // Update is called once per frame
    void Update()
    {
        // These are the raw axis values, so input inside the movement deadzone still counts as
        // moving.
        if (inputMovement.getInputX() != 0 || inputMovement.getInputZ() != 0)
            animator.SetBool("IsMoving", true);
        else
            animator.SetBool("IsMoving", false);
        
        
        // This method only ever sets the attack flags to true, never back to false.
        if (weaponController.somethingEquipped())
        {
            if (Input.GetButtonDown("Fire1"))
            {
                animator.SetBool("Attack", true);
                attack1.SetActive(true);
            }

            if (Input.GetButtonDown("Fire2"))
            {
                animator.SetBool("StabAttack", true);
                attack2.SetActive(true);
            }
                
        }
        
    }
}

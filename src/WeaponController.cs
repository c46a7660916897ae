/*
 * Switches between two weapon objects: each enable method turns the other weapon off before
 * showing its own, and somethingEquipped reports whether either is active. startWithNone hides
 * both at start.
 */
using UnityEngine;

public class WeaponController : MonoBehaviour
{
    [SerializeField]
    private GameObject stick;
    [SerializeField]
    private GameObject sword;

    [SerializeField]
    private bool startWithNone;

    // Start is called before the first frame update
    void Start()
    {
        if (startWithNone)
        {
            disableAllWeapons();
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void enableStick()
    {
        sword.SetActive(false);
        stick.SetActive(true);
    }

    public void enableSword()
    {
        stick.SetActive(false);
        sword.SetActive(true);
    }

    /// <summary>
    /// Leaves nothing equipped, so somethingEquipped returns false afterward.
    /// </summary>
    public void disableAllWeapons()
    {
        stick.SetActive(false);
        sword.SetActive(false);
    }

    public bool somethingEquipped()
    {
        if(stick.active)
            return true;        
        if(sword.active)
            return true;

        return false;
    }
    

}

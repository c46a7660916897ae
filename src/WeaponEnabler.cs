/*
 * When enabled, equips the stick, or the sword if the stick flag is off, on the scene's weapon
 * controller found in Awake; with both flags set the stick wins and an error is logged.
 */
using UnityEngine;

public class WeaponEnabler : MonoBehaviour
{
    WeaponController controller;
    [SerializeField]
    bool stick;
    [SerializeField]
    bool sword;
    void Awake()
    {
        controller = FindObjectOfType<WeaponController>();
    }
    
    void OnEnable()
    {
        if (stick)
        {
            controller.enableStick();
        }
        else if(sword)
        {
            controller.enableSword();
        }
        if(stick && sword)
        {
            Debug.LogError("2 WEAPONS ENABLED", this.gameObject);
        }
    }
}

/*
 * Shows or hides a target while an object with the checked tag is inside the trigger. Entry sets
 * it active, or inactive if invertTrigger is on. Exit sets the opposite state unless stayAlive
 * keeps the entry state.
 */
using UnityEngine;

public class TriggerBox : MonoBehaviour
{
    [SerializeField]
    protected string checkFor = "Player";
    [SerializeField]
    protected GameObject triggerThis;
    [SerializeField]
    protected bool invertTrigger;
    [SerializeField]
    private bool stayAlive;

    void OnTriggerEnter(Collider c)
    {
        if (c.tag == checkFor)
        {
            Debug.LogWarning(this.gameObject);
            // Any exception from setting the target, for example an unset target, is swallowed.
            try
            {
                triggerThis.SetActive(!invertTrigger);
            }
            catch { }
        }
    }

    void OnTriggerExit(Collider c)
    {
        if (c.tag == checkFor)
        {
            try {
                if (!stayAlive)
                {
                    triggerThis.SetActive(invertTrigger);
                }
            } catch { }
        }
    }


}

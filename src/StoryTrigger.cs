using UnityEngine;

/// <summary>
/// When an object with the checked tag enters, sets the target active or inactive according to
/// invertTrigger and, if it ends up active, hands the story text to its Bubble component.
/// </summary>
public class StoryTrigger : TriggerBox
{
    [SerializeField]
    SO_SpeechText storyPoint;

    void OnTriggerEnter(Collider c)
    {
        if (c.tag == checkFor)
        {
            triggerThis.SetActive(!invertTrigger);
            if (triggerThis.activeSelf)
            {
                if (storyPoint != null)
                {
                    // The target needs a Bubble component for this call.
                    triggerThis.GetComponent<Bubble>().setText(storyPoint);
                }
                else
                {
                    Debug.LogWarning("No storypoint set", this.gameObject);
                }
            }
        }
    }
}

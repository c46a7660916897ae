/*
 * Routes UI pointer clicks to one of three events by mouse button. Left and right events are
 * public, while the middle-click event can only be set in the inspector.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class Button_RightClickable : MonoBehaviour, IPointerClickHandler
{
    public UnityEvent leftClick;
    [SerializeField]
    private UnityEvent middleClick;
    public UnityEvent rightClick;
    
    public void OnPointerClick(PointerEventData eventData)
    {
        switch (eventData.button)
        {
            case PointerEventData.InputButton.Left:
                leftClick.Invoke();
                break;
            case PointerEventData.InputButton.Right:
                rightClick.Invoke();
                break;
            case PointerEventData.InputButton.Middle:
                middleClick.Invoke();
                break;
            // Any button value other than left, right or middle is only logged as an error; no
            // event fires.
            default:
                Debug.LogError("Something broke with the right click button: " + eventData.button);
                break;
        }
    }
}

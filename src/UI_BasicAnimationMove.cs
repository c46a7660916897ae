/*
 * Tweens a UI element's local position along an animation curve. Awake fixes the end point, and
 * every enable plays the forward move: from startPoint to endPoint, or in relative mode from
 * endPoint plus relativeStartPoint to endPoint. basicMove and relativeMove start the same
 * coroutines with an index that picks the direction. Earlier runs are not stopped, so overlapping
 * runs all write the position each frame.
 */
using System.Collections;
using UnityEngine;
using TMPro;

public class UI_BasicAnimationMove : MonoBehaviour
{
    public float transitionTime = 1;
    public AnimationCurve animation1;
    public Vector3 startPoint;
    public Vector3 endPoint;
    [SerializeField]
    private bool relativeAnimation;
    [SerializeField]
    private Vector3 relativeStartPoint;
    public float optionalTransitionTimeOut;
    
    RectTransform rect;
    [SerializeField]
    private EndpointOverride overrideEndPoint;

    void Awake()
    {
        rect = GetComponent<RectTransform>(); 
        // None takes the current local position and AnchoredPosition the anchored position as the
        // end point, so moves finish at the element's laid-out spot; FullOverride keeps the
        // serialized endPoint.
        switch (overrideEndPoint)
        {
            case EndpointOverride.None:
                endPoint = rect.localPosition;
                break;
            case EndpointOverride.AnchoredPosition:
                endPoint = rect.anchoredPosition;
                break;
            case EndpointOverride.FullOverride:
                break;
        }
    }

    void Start()
    {
    }

    void OnEnable()
    {
        if (!relativeAnimation)
        {
            StartCoroutine(moveAnimation(1));
        }else
        {
            StartCoroutine(relativeAnimationCoRu(1));
        }
    }

    public void basicMove(int index)
    {
        StartCoroutine(moveAnimation(index));
    }

    public void relativeMove(int index)
    {
        StartCoroutine(relativeAnimationCoRu(index));
    }

    IEnumerator moveAnimation(int index)
    {
        float timerX = 0f;
       
        while (timerX < transitionTime)
        {
            timerX += Time.deltaTime;
            // Clamping makes the last frame sample the curve at exactly 1, so the move ends on the
            // curve's final value.
            if (timerX >= transitionTime)
            {
                timerX = transitionTime;
            }
            // Index 1 moves start to end, 0 moves end to start, and any other index acts like 1.
            // LerpUnclamped lets curve values outside 0 to 1 overshoot the points.
            if(index == 1)
            {
                rect.localPosition = Vector3.LerpUnclamped(startPoint, endPoint, animation1.Evaluate(timerX / transitionTime));
            }else if(index == 0)
            {
                rect.localPosition = Vector3.LerpUnclamped(endPoint, startPoint, animation1.Evaluate(timerX / transitionTime));
            }else
            {
                rect.localPosition = Vector3.LerpUnclamped(startPoint, endPoint, animation1.Evaluate(timerX / transitionTime));
            }
            yield return null;
        }
    }

    IEnumerator relativeAnimationCoRu(int index)
    {
        float timerX = 0f;
        // The optional duration replaces transitionTime only for index 0, the outward move, and
        // only when it is nonzero.
        float chosenTime = transitionTime;
        //chosenTime set to either default or overriden value
        if (optionalTransitionTimeOut != 0)
        {
            if (index == 0)
            {
                chosenTime = optionalTransitionTimeOut;
            }
        }
        // The offset point is endPoint shifted by relativeStartPoint; endPoint (0,0,0) with
        // relativeStartPoint (0,-500,0) gives (0,-500,0).
        Vector3 relative = new Vector3(endPoint.x + relativeStartPoint.x, endPoint.y + relativeStartPoint.y, endPoint.z + relativeStartPoint.z);
        while (timerX < chosenTime)
        {
            timerX += Time.deltaTime;
            if (timerX >= chosenTime)
            {
                timerX = chosenTime;
            }
            // Index 1 moves in from the offset point to endPoint, 0 moves out to it, 2 plays the
            // curve backwards from 1 to 0 so the element heads back toward the offset point, and
            // other values act like 1.
            if (index == 1)
            {
                rect.localPosition = Vector3.LerpUnclamped(relative, endPoint, animation1.Evaluate(timerX / chosenTime));
            }
            else if (index == 0)
            {
                rect.localPosition = Vector3.LerpUnclamped(endPoint, relative, animation1.Evaluate(timerX / chosenTime));
            }
            else if(index == 2)
            {
                rect.localPosition = Vector3.LerpUnclamped(relative, endPoint, animation1.Evaluate((chosenTime - timerX) / chosenTime));
            }
            else
            {
                rect.localPosition = Vector3.LerpUnclamped(relative, endPoint, animation1.Evaluate(timerX / chosenTime));
            }
            yield return null;
        }
    }

    enum EndpointOverride
    {
        None,
        FullOverride,
        AnchoredPosition
    }
}

/*
 * Sways the object along world X forever, placing it at its start position plus the curve value
 * times swayDistance, with the curve sampled at elapsed time over swayTime.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Camera_Sway : MonoBehaviour
{
    [SerializeField]
    private float swayTime = 1;
    [SerializeField]
    private float swayDistance = 10;
    [SerializeField]
    private AnimationCurve curve;
    [SerializeField]
    private Vector3 startPosition;
    bool positive = true;

    bool finishedMoving = true;

    IEnumerator coru;
    private void Start()
    {
        // Replaces any inspector-set start position with the current one.
        startPosition = gameObject.transform.position;

        coru = sway();
        StartCoroutine(coru);
    }

    IEnumerator sway()
    {
        float localTime = 0;
        while (true)
        {
            // With swayTime 1 and swayDistance 10, at 0.5 s the offset is curve(0.5) × 10; past
            // swayTime the curve's wrap mode decides the value. Y and Z are reset to the start
            // each frame.
            float swayOffset = curve.Evaluate(localTime / swayTime)*swayDistance;
            Vector3 newPos = new Vector3(swayOffset, 0, 0);
             
            gameObject.transform.position = startPosition + newPos;
            
            // Unscaled time keeps the sway speed independent of slow motion and pauses.
            localTime += Time.unscaledDeltaTime;
            yield return null;
        }
    }
}

using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UI_ShakeElement : MonoBehaviour
{
    [SerializeField] private float randomJitter;
    [SerializeField] private float duration;
    [SerializeField] private AnimationCurve shakeTimeline;
    private RectTransform myRectTransform;
    private Vector3 centerOfShake;
    private int shakesRunning;
    void Start()
    {
        myRectTransform = GetComponent<RectTransform>();
    }

    // Disabling stops the shake coroutines, so none is left running.
    void OnDisable()
    {
        shakesRunning = 0;
    }

    public void shake(float shakeMultiplier)
    {
        float jitter = randomJitter * shakeMultiplier;
        Debug.Log("jitter: " + jitter);
        StartCoroutine(shakeCoru(duration, jitter));
    }

    public void shake()
    {
        StartCoroutine(shakeCoru(duration, randomJitter));
    }

    IEnumerator shakeCoru(float duration, float jitter)
    {
        // Captures the resting position only when no other shake is running, so overlapping
        // shakes share it.
        if (shakesRunning++ == 0)
            centerOfShake = myRectTransform.localPosition;
        float localTimer = 0f;
        while (localTimer < duration)
        {
            
            // Unscaled time keeps the shake length in real seconds, paused or not.
            localTimer += Time.unscaledDeltaTime;
            // The curve is sampled from 0 to 1 across the duration and scales the maximum offset.
            float currentJitter = shakeTimeline.Evaluate(localTimer/duration) * jitter;
            // Each frame picks a fresh random offset around the starting point instead of adding
            // to the last one, so the element never drifts.
            float randomX = Random.Range(centerOfShake.x - currentJitter, centerOfShake.x + currentJitter);
            float randomY = Random.Range(centerOfShake.y - currentJitter, centerOfShake.y + currentJitter);
            myRectTransform.localPosition =
                new Vector3(randomX,randomY, myRectTransform.localPosition.z) ;
            yield return null;
        }

        // Restores the exact start position once the shake ends.
        shakesRunning--;
        myRectTransform.localPosition = centerOfShake;
    }
}

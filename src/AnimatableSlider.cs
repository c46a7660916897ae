/*
 * Base component that tweens a UI slider from a start value to an end value over a duration,
 * shaping progress with a given animation curve; animateSliderValue is meant to run as a
 * coroutine, one step per frame. The two curve fields hold increase and decrease shapes for
 * callers to pass in. The fill area is shown when a run starts at zero and hidden when it ends at
 * zero.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AnimatableSlider : MonoBehaviour
{
    [SerializeField]
    protected float animationLength = 1;
    [Header("Inherited: Animatable Slider")]
    [SerializeField]
    protected AnimationCurve animationCurve_Inc;
    [SerializeField]
    protected AnimationCurve animationCurve_Decr;
    [SerializeField]
    protected GameObject fillArea;

    protected IEnumerator animateSliderValue(AnimationCurve animationCurve, Slider slider, float duration, float startValue, float endValue)
    {
        // A slider sitting at zero may have had its fill area hidden by an earlier run, so it is
        // shown again before the value moves.
        if (slider.value == 0)
        {
            fillArea.SetActive(true);
        }

        float timer = 0;
        while (timer < duration)
        {
            // Unscaled time so the animation runs in real time, paused or not.
            timer += Time.unscaledDeltaTime;
            float time = animationCurve.Evaluate(timer / duration);

            slider.value = startValue + (endValue - startValue) * time;
            yield return null;
        }
        // The last loop step samples the curve at a ratio at or past 1, so the exact end value is
        // set here.
        slider.value = endValue;
        
        if (slider.value == 0)
        {
            fillArea.SetActive(false);
        }
    }
}

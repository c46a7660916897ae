using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

public class LensWobble : MonoBehaviour
{
    [SerializeField]
    private float duration = 1;
    [SerializeField]
    private float intensity = .3f;
    LensDistortion distortion;
    // Start is called before the first frame update
    void Start()
    {
        // Assumes a Volume on this object whose profile has a LensDistortion override; otherwise
        // distortion stays null.
        GetComponent<Volume>().profile.TryGet<LensDistortion>(out distortion);
        distortion.intensity.value = 1;
    }

    // Update is called once per frame
    void Update()
    {
        // Oscillates between minus and plus intensity, with a full cycle every 2π times duration
        // seconds.
        distortion.intensity.value = intensity * Mathf.Sin(Time.timeSinceLevelLoad / duration);
    }
}

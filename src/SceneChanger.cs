/*
 * When enabled, finds a fade component in the scene and starts its fade out to the next scene.
 */
using UnityEngine;

public class SceneChanger : MonoBehaviour
{
    [SerializeField]
    UI_Fade fader;

    void OnEnable()
    {
        fader = FindObjectOfType<UI_Fade>();
        fader.fadeOutToNextScene();
    }
}

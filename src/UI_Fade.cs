/*
 * Fades a full-screen image for scene transitions: on start it fades from opaque to clear and
 * hides it; the public methods reveal it, fade it to opaque, then load a scene by build index.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UI_Fade : MonoBehaviour
{
    [SerializeField] private float fadeInValue = 1f;
    [SerializeField] private float fadeOutValue = 3f;
    public GameObject imageObject;
    [SerializeField] private int nextSceneIndex = 1;
    [SerializeField] private Image black;
    void Start()
    {
        imageObject.SetActive(true);
        StartCoroutine(fadeIn());
    }

    IEnumerator fadeOut()
    {
        float timerX = fadeOutValue;
        while (timerX > 0)
        {
            timerX -= Time.deltaTime;
            black.color = new Color(255, 255, 255, 1 - (timerX / fadeOutValue));
            yield return null;
        }
        
        SceneManager.LoadScene(nextSceneIndex);
    }

    public void fadeOutToScene(int index)
    {
        imageObject.SetActive(true);
        StartCoroutine(fadeOutToIndex(index));
    }
    
    public void fadeOutToNextScene()
    {
        imageObject.SetActive(true);
        StartCoroutine(fadeOutToIndex(SceneManager.GetActiveScene().buildIndex + 1));
    }
    IEnumerator fadeOutToIndex(int index)
    {
        float timerX = fadeOutValue;
        
        while (timerX > 0)
        {
            timerX -= Time.deltaTime;
            // Alpha rises from 0 to 1 as timerX falls; halfway through a 3 s fade, timerX is 1.5
            // and alpha 0.5.
            black.color = new Color(255, 255, 255, 1 - (timerX / fadeOutValue));
            yield return null;
        }

        try
        {
            // Indexes past the last scene in build settings wrap to scene 0, so fadeOutToNextScene
            // on the last scene returns to the first.
            if (index >= SceneManager.sceneCountInBuildSettings)
            {
                SceneManager.LoadScene(0);
                yield break;
            }
            SceneManager.LoadScene(index);   
        }
        catch
        {
           
        }
    }

    IEnumerator fadeIn()
    {
        float timerX = fadeInValue;
        while (timerX > 0)
        {
            timerX -= Time.deltaTime;
            // Alpha falls from 1 toward 0 with the remaining time; the image is hidden once the
            // timer ends.
            black.color = new Color(255, 255, 255, (timerX / fadeInValue));
            yield return null;
        }
        imageObject.SetActive(false);
    }
}

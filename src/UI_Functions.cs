/*
 * Thin wrappers for UI events such as button clicks: load a scene by name, synchronously or
 * asynchronously, open a URL, toggle an object's active state, or quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UI_Functions : MonoBehaviour
{
    public void loadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }

    public void loadSceneAsync(string sceneName)
    {
        SceneManager.LoadSceneAsync(sceneName);
    }

    public void loadExternalWebpage(string url)
    {
        Application.OpenURL(url);
    }

    public void toggleGameObject(GameObject go)
    {
        go.SetActive(!go.activeSelf);
    }

    public void quitGame()
    {
        Debug.Log("Quit");
        Application.Quit();
    }
}

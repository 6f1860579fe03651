/*
 * Menu button handlers: play loads the next build index, the other buttons load fixed indices 2, 3
 * and 4, and quit closes the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HomeScene : MonoBehaviour
{

    public void PlayGame()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }
    
    public void QuitGame()
    {
        Application.Quit();
    }

    public void ISceneLoad()
    {
        SceneManager.LoadScene(2);
    }

    public void SpaceWayLoad()
    {
        SceneManager.LoadScene(3);
    }

    public void SettingsSceneLoad()
    {
        SceneManager.LoadScene(4);
    }
}

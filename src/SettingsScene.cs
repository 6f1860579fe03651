/*
 * Back button handler that returns to the scene at build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SettingsScene : MonoBehaviour
{
    public void Back()
    {
        SceneManager.LoadScene(0);
    }

}

/*
 * Loads the scene after the active one in build order, or logs and quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtomMenu : MonoBehaviour
{

    public void PlayGame()
    {
        int sceneIndex = SceneManager.GetActiveScene().buildIndex;
        SceneManager.LoadScene(sceneIndex + 1);
    }

    public void QuitGame()
    {

        Debug.Log("QUIT");
        Application.Quit();
    }
}

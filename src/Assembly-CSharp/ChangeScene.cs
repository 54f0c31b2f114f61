/*
 * Gives UI buttons two actions: load a scene by name through SceneManager, or quit the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChangeScene : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
    }
    public void changeScene(string newScene)
    {
        SceneManager.LoadScene(newScene);
    }
    public void exitGame()
    {
        Application.Quit();
    }
}

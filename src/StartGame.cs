/*
 * Loads the same scene GameOver.Restart reloads whenever StartGameButton is called.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour
{
    public void StartGameButton()
    {
        SceneManager.LoadScene("SampleScene");
    }
}

/*
 * Switches play between paused and running: PauseGame and ResumeGame set state, EnableCover shows
 * either the pause menu or the pause button from that state, and Time.timeScale freezes or
 * restores time.
 */
using UnityEngine;

public class PauseUI : MonoBehaviour
{
    public GameObject pauseBtn;
    public GameObject pauseMenu;

    public enum State
    {
        Pause,
        Resume
    }

    public State state;

    // Start is called before the first frame update
    void Start()
    {
        state = State.Resume;
    }


    public void PauseGame()
    {
        state = State.Pause;
        // EnableCover reads state, so state must be set before this call.
        EnableCover();
        Time.timeScale = 0;
    }


    public void ResumeGame()
    {
        state = State.Resume;
        EnableCover();
        Time.timeScale = 1;
    }

    /// <summary>
    /// A state outside the two cases changes neither object.
    /// </summary>
    void EnableCover()
    {
        switch (state)
        {
            case State.Pause:
                pauseMenu.SetActive(true);
                pauseBtn.SetActive(false);
                break;
            case State.Resume:
                pauseMenu.SetActive(false);
                pauseBtn.SetActive(true);
                break;
        }
    }
}

/*
 * Handles the pause menu buttons. pause shows the menu and sets Time.timeScale to 0, which halts
 * physics and WaitForSeconds timers; Resume sets it back to 1. The other buttons open store or
 * policy pages, quit, or return to scene 0.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{
    public GameObject pauseMenu;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void pause()
    {
        pauseMenu.SetActive(true);
        Time.timeScale = 0;
    }
    public void Resume()
    {
        Time.timeScale = 1;
        pauseMenu.SetActive(false);
    }

    public void MoreGamesAndroid()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void MoreGamesIOS()
    {
        Application.OpenURL("https://itunes.apple.com/gb/developer/id0000000000");
    }
    public void PrivacyPolicy()
    {
        Application.OpenURL("https://privacy.example/policy");
    }
    public void ToMenu()
    {
        // The time scale carries over to the next scene, so it is reset before scene 0 loads.
        Time.timeScale = 1;
        Application.LoadLevel(0);
    }
    public void Exit()
    {
        Application.Quit();
    }
}

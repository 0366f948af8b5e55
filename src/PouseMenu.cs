/*
 * Escape toggles a pause state. Pausing shows the pause panel, freezes game time through
 * Time.timeScale and drops the mixer's exposed SoundVolume parameter to -80 dB. Resuming hides the
 * pause and settings panels, restores a time scale of 1 and sets the volume back to 0 dB.
 */
using UnityEngine;
using UnityEngine.Audio;

public class PouseMenu : MonoBehaviour
{
    /// <summary>
    /// Static, so the pause flag is shared by every instance and can be read without a reference to
    /// this component.
    /// </summary>
    public static bool GameIsPoused;
    public GameObject PouseMenuUI;
    public GameObject SettingsMENU;
    public AudioMixer audioSOUNDS;
    public string currentScene;

    void Start()
    {

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameIsPoused)
            {
                Resume();
                return;
            }
            Pouse();
        }
    }

    public void Resume()
    {
        PouseMenuUI.SetActive(false);
        SettingsMENU.SetActive(false);
        Time.timeScale = 1f;
        GameIsPoused = false;
        audioSOUNDS.SetFloat("SoundVolume", 0f);
    }

    void Pouse()
    {
        PouseMenuUI.SetActive(true);
        Time.timeScale = 0f;
        GameIsPoused = true;
        audioSOUNDS.SetFloat("SoundVolume", -80f);
    }

    public void Quit()
    {
        Application.Quit();
    }
}

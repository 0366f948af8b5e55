/*
 * Acts as a repair button. The first call plays a sound, shows the fixed panel, hides the battery
 * and clears NotFixed on the linked Pannel_Button, which switches that button to its fixed branch;
 * open then blocks later calls.
 */
using UnityEngine;
using Pathfinding;

public class Panel_Buttons_3 : MonoBehaviour
{
    [Header("Sounds")]
    public AudioSource Button_sound2;
    public GameObject BATTERY;
    public GameObject FIXED_PANEL;
    public Pannel_Button button;

    void Start()
    {
    }

    void Update()
    {

    }




    private bool open = true;
    public void ButtonPlay()
    {
        if (open == true)
        {
            Button_sound2.Play();
            FIXED_PANEL.SetActive(true);
            BATTERY.SetActive(false);
            button.NotFixed = false;
            open = false;
        }
    }
}

/*
 * Plays a sound and sets clicked on each call; open is never changed, so every call repeats both.
 */
using UnityEngine;
using Pathfinding;

public class Panel_Buttons2 : MonoBehaviour
{
    [Header("Sounds")]
    public AudioSource Button_sound2;
    public bool clicked;

    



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
            clicked = true;
        }
    }
}

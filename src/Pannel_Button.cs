/*
 * Handles a panel button whose outcome depends on NotFixed. While NotFixed is true, a press plays
 * Button_sound and sets Clicked_red. Once NotFixed is cleared, a press plays Button_fixed and,
 * after 0.9 s, shows UP and hides the panel and UP_AND_PUSH_2.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

public class Pannel_Button : MonoBehaviour
{
    public bool NotFixed = true;
    public GameObject UP;
    public GameObject PANEL;
    public GameObject UP_AND_PUSH_2;
    [Header("Sounds")]
    public AudioSource Button_sound;
    public AudioSource Button_fixed;
    public bool Clicked_red;
   
   
   


    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void ButtonPlay()
    {
        if (NotFixed == true){
            Button_sound.Play();
            // Clicked_red is only set here and never reset in this class.
            Clicked_red = true;


        }
        else{
            Button_fixed.Play();
            // Every press in the fixed state starts another coroutine, but they all set the same
            // object states.
            StartCoroutine(CanMoveSlow());
            
            
        }
        
        
    }   

    private IEnumerator CanMoveSlow()
    {
        yield return new WaitForSeconds(0.9f);
        UP.SetActive(true);
        UP_AND_PUSH_2.SetActive(false);
        PANEL.SetActive(false);
        
    }

}

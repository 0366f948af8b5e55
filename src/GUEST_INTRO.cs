using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GUEST_INTRO : MonoBehaviour
{

    public GameObject CANVAS_WORDS;
    public GameObject Player;
    public GameObject _Flour_Music;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Starter());
    }

    // Update is called once per frame
    void Update()
    {
        
    }

     /// <summary>
     /// After 7.5 seconds, shows the player and the music and hides the intro text.
     /// </summary>
     IEnumerator Starter()
    {
      yield return new WaitForSeconds(7.5f);
        Player.SetActive(true);
        _Flour_Music.SetActive(true);
        CANVAS_WORDS.SetActive(false);
    }
}

using UnityEngine;

public class UP_AND_UP : MonoBehaviour
{
    public music_Man_Hole2 music_Man_Hole2;
    // Start is called before the first frame update
    void Start()
    {
        // Runs once when this object starts, handing the fade-out request to the music_Man_Hole2
        // component.
        music_Man_Hole2.StopSnap =true;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

using UnityEngine;

public class Street_Manager : MonoBehaviour
{

    public Exit_Scene exit_Scene;
    public China_Dude_TALK china_Dude_TALK;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The exit flag is set every frame once the talk has ended, and it is never cleared here.
        if(china_Dude_TALK.TalkENDED == true)
        {
            exit_Scene.EXIT_ON = true;
        }
    }
}

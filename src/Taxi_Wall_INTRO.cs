using UnityEngine;

public class Taxi_Wall_INTRO : MonoBehaviour
{

    public DialogManager dialogManager;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The wall stays until any dialog on this manager ends.
        if (dialogManager.EndConversation){
            Destroy(gameObject);
        }
    }
}

using UnityEngine;

public class TROWER_TURN : MonoBehaviour
{
    private bool DoIt = true;
    public GameObject Runner;
    public GameObject LIGHTER;
    public GameObject WALL;
    public STAZHER_CONTROLLER playerMovement;
    public GameObject Player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Reached by name, most likely from an animation event. Control comes back only while DoIt is
    /// true, and nothing here clears it.
    /// </summary>
    void Trower_RUNNER()
    {
        Runner.SetActive(true);
        LIGHTER.SetActive(false);
        WALL.SetActive(true);
        if (DoIt == true)
        {
            playerMovement.CanMove = true;
            Player.GetComponent<Animator>().SetBool("TalkGUN", false);
        }
        GetComponent<Renderer>().enabled = false;
    }
}

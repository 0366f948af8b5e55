using UnityEngine;

/// <summary>
/// When the moving object reaches the "Finish" trigger, it covers the cut with black and glitch,
/// and swaps the moving scene back for the main one.
/// </summary>
public class CENTER_TURN : MonoBehaviour
{
    public GameObject main_Scene;
    public GameObject Moving_Scene;

    public GameObject black_Screen;

    public GameObject Glitch;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Finish"))
        {
            black_Screen.SetActive(true);
            Glitch.SetActive(true);
            main_Scene.SetActive(true);
            // This runs after the main scene is enabled, so the view is never left empty.
            Moving_Scene.SetActive(false);
        }
    }
}

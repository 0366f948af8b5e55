/*
 * Keeps a 2D body moving at a constant x speed set by force. When it touches an object named
 * FRESER while BLACK is set, it turns off the red light, the lamps and FRESER, and turns on
 * WoodHELL.
 */
using UnityEngine;

public class WoodRUN : MonoBehaviour
{
    public int force;
    public GameObject RED;
    public GameObject LAMPS;
    public GameObject WoodHELL;
    public GameObject FRESER;
    public bool BLACK;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This runs every rendered frame and keeps y, so gravity still acts; a negative force
        // moves the body left.
        GetComponent<Rigidbody2D>().velocity = new Vector2(force, GetComponent<Rigidbody2D>().velocity.y);
    }

    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.name == "FRESER" && BLACK == true)
        {
            RED.SetActive(false);
            LAMPS.SetActive(false);
            FRESER.SetActive(false);
            WoodHELL.SetActive(true);


        }
    }
}

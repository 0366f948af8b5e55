/*
 * Moves the player between two depth setups when a scene jumper's fade reaches full black. Going
 * out puts the player on the "Sliz" sorting layer at order 3 and scale 0.8 and turns the ground
 * on. Coming in puts the player back on "Player" at order 11 and scale 1, and turns the ground
 * off. The flags doit and doit2 make each switch happen only once.
 */
using UnityEngine;

public class RED_JUMP_MANAGER : MonoBehaviour
{
    public GameObject Player;
    public GameObject ground;
    public SCENE_JUMPER OUT_JUMPER;
    public SCENE_JUMPER IN_JUMPER;
    public bool doit;
    public bool doit2;

    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        // The switch happens only on a frame where the jumper's alpha flag is exactly 1, which is
        // the fully black screen, so the change is hidden.
        if (OUT_JUMPER.Elevator_Black_Alpha == 1 && doit && OUT_JUMPER.isActive)
        {
            Player.GetComponent<SpriteRenderer>().sortingLayerName = "Sliz";
            Player.GetComponent<SpriteRenderer>().sortingOrder = 3;
            Player.GetComponent<Transform>().localScale = new Vector3(0.8f, 0.8f, 1f);
            ground.SetActive(true);
            doit = false;
        }

        if (IN_JUMPER.Elevator_Black_Alpha == 1 && doit2 && IN_JUMPER.isActive)
        {
            Player.GetComponent<SpriteRenderer>().sortingLayerName = "Player";
            Player.GetComponent<SpriteRenderer>().sortingOrder = 11;
            Player.GetComponent<Transform>().localScale = new Vector3(1f, 1f, 1f);
            ground.SetActive(false);
            // Only the inbound jumper is deactivated here; the outbound one keeps isActive.
            IN_JUMPER.isActive = false;
            doit2 = false;
        }
    }
}

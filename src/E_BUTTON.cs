using UnityEngine;

public class E_BUTTON : MonoBehaviour
{
    public PlayerMovement Player;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Keeps the prompt 1.5 units left of and 2 units above the player each frame.
        transform.position = new Vector2((Player.transform.position.x - 1.5f), (Player.transform.position.y + 2));
    }
}

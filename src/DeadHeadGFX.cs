/*
 * Mirrors the head sprite to match the pathfinding agent's desired horizontal velocity, and
 * destroys MainHead when death runs.
 */
using UnityEngine;

public class DeadHeadGFX : MonoBehaviour
{
    public Pathfinding.AIPath aiPath;
    public GameObject MainHead;
    void Start()
    {
        
    }
    void Update()
    {
        // Speeds within ±0.01 change nothing, so the last facing is kept while the head is nearly
        // still.
        if (aiPath.desiredVelocity.x >= 0.01f)
        {
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
        else if (aiPath.desiredVelocity.x <= -0.01f)
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    void death()
    {
        Destroy(MainHead);
    }
}

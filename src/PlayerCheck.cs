using UnityEngine;

public class PlayerCheck : MonoBehaviour
{
    // Start is called before the first frame update
    public bool PlayerChecked;
    void Start()
    {
        PlayerChecked = false;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Matches the player by its object name "DUDE", so renaming that object breaks the check.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D HitInfo)
    {
        if (HitInfo.name == "DUDE")
        {
           PlayerChecked = true;
        }
    }
}

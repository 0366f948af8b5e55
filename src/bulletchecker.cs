/*
 * Each frame casts a 2-unit ray straight down on CheckLayer and reads the first collider hit: it
 * stores that collider's name unless the name is BULLET_CHECKER, and sets DeathBullet to whether
 * it is tagged Rulette_FULL. When nothing is hit, both fields keep their last values.
 */
using UnityEngine;

public class bulletchecker : MonoBehaviour
{
    public string bulletname;
    public bool DeathBullet;
    public LayerMask CheckLayer;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
      RaycastHit2D Hit = Physics2D.Raycast(transform.position, Vector2.down, 2f, CheckLayer);

      if(Hit.collider != null)
        {
            if(Hit.collider.name != "BULLET_CHECKER")
            {
                bulletname = Hit.collider.name;
                Debug.Log("it/s:" + bulletname);
            }
            
            if(Hit.collider.CompareTag("Rulette_FULL"))
            {DeathBullet = true;}else{DeathBullet = false;}
            
        }

    }
}

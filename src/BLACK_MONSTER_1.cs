/*
 * Each frame while CanMove is true, sets the Rigidbody2D's horizontal velocity to Speed, moving
 * right, and keeps its vertical velocity.
 */
using UnityEngine;

public class BLACK_MONSTER_1 : MonoBehaviour
{
    public bool CanMove = true;

    public float Speed;

    void Start()
    {

    }

    void Update()
    {
         if (CanMove) 
         {
             GetComponent<Rigidbody2D>().velocity = new Vector2(1 * Speed, GetComponent<Rigidbody2D>().velocity.y);
         }
    }
}

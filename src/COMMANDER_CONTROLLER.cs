/*
 * Reads the horizontal axis each frame for animation and, in FixedUpdate while CanMove is set,
 * applies it as horizontal velocity. The assigned Animator gets the absolute value as Speed. This
 * object's own Animator gets the signed value as Direction.
 */
using UnityEngine;

public class COMMANDER_CONTROLLER : MonoBehaviour
{
    public Vector2 direction;

    public bool CanMove;

    public int Speed;

    public Animator Animator;

    // Start is called before the first frame update
    void Start()
    {
        CanMove = true;
    }

    // Update is called once per frame
    void Update()
    {
        direction = new Vector2(Input.GetAxisRaw("Horizontal"), 0);

        Animator.SetFloat("Speed", System.Math.Abs(direction.x));

        GetComponent<Animator>().SetFloat("Direction", Input.GetAxisRaw("Horizontal"));
    }

    private void FixedUpdate()
    {
        if (CanMove)
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(direction.x * Speed, GetComponent<Rigidbody2D>().velocity.y);
        }
    }
}

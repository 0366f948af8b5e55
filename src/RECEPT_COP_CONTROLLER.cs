/*
 * Drives a character that walks and fires only while CanMove is true, which Start sets to false.
 * Update reads the raw Horizontal axis into direction, sets the Speed and Direction animator
 * parameters and latches a Fire1 press. FixedUpdate sets the Rigidbody2D x velocity to the axis
 * times Speed and consumes the latch by setting the Shoot trigger and spawning a bullet and a
 * splash at FirePoint. StartShoot stops the body and plays the gunshot, and StopShoot sets Shoot
 * again and restores movement.
 */
using UnityEngine;

public class RECEPT_COP_CONTROLLER : MonoBehaviour
{
    public Vector2 direction;
    public bool CanMove;
    public float Speed;
    public Animator Animator;
    public AudioSource GunShootSound;
    public Transform FirePoint;
    public GameObject Bullet;
    public GameObject SplashShoot;
    public GameObject ShootButton;
    public GameObject BALCK_SCREEN;
    public bool FacingRight = true;
    private bool doit = true;
    private bool FireDown;

    void Start()
    {
        CanMove = false;
    }

    void Update()
    {
        if (CanMove)
        {
            // doit stays true, so sorting order 12 is reassigned on every frame that movement is
            // enabled.
            if (doit)
            {
                GetComponent<SpriteRenderer>().sortingOrder = 12;
            }
            direction = new Vector2(Input.GetAxisRaw("Horizontal"), 0f);
            Animator.SetFloat("Speed", System.Math.Abs(direction.x));
            GetComponent<Animator>().SetFloat("Direction", Input.GetAxisRaw("Horizontal"));
            if (Input.GetButtonDown("Fire1"))
            {
                FireDown = true;
            }
        }
    }

    void FixedUpdate()
    {
        if (CanMove)
        {
            // Velocity is set directly rather than through a force: with Speed 5 and an axis of
            // -1, x becomes -5 at once, while the current y velocity is kept.
            GetComponent<Rigidbody2D>().velocity = new Vector2(direction.x * Speed, GetComponent<Rigidbody2D>().velocity.y);
            // The press is caught in Update and taken by the next physics step, so it is neither
            // missed nor repeated however the steps line up with frames.
            if (FireDown)
            {
                FireDown = false;
                Animator.SetTrigger("Shoot");
                Instantiate(this.Bullet, FirePoint.position, FirePoint.rotation);
                Instantiate(SplashShoot, FirePoint.position, FirePoint.rotation);
            }
        }
    }

    void Flip()
    {
        FacingRight = !FacingRight;
        // FacingRight true maps to a rotation of 0 degrees about Y, and false maps to 180.
        transform.rotation = Quaternion.Euler(0f, FacingRight ? 0 : 180, 0f);
    }

    void StartShoot()
    {
        CanMove = false;
        // Zeroes both axes, so any fall in progress also stops while shooting.
        GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
        GunShootSound.Play();
    }

    void StopShoot()
    {
        Animator.SetTrigger("Shoot");
        CanMove = true;
    }

    public void black_screen()
    {
        BALCK_SCREEN.SetActive(true);
    }
}

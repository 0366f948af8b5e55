/*
 * Aims a held gun at the mouse. Each frame it computes the screen-space angle from the gun to the
 * cursor, points the fire point along that angle, and turns the gun, head and body toward the
 * cursor's side. A shot spawns a bullet and a muzzle flash at the fire point while rounds remain.
 * Reloading goes through the animator's Reload flag, and StopReload sets the magazine back to
 * seven. StartShoot and StopLight switch the muzzle light and sound.
 */
using UnityEngine;

public class Hand_Test : MonoBehaviour
{
    public float x;
    public Vector3 ls;

    public float xH;
    public Vector3 lsH;

    public GameObject Player;
    public GameObject Head;
    public GameObject Body;

    public Transform FirePoint;
    public GameObject Bullet;
    public GameObject SplashShoot;

    public bool FacingRight;
    public float MinAngleH;
    public float MaxAngleH;

    public float MinAngleG;
    public float MaxAngleG;

    //ToTurnOff
    public bool ShootisDone;
    public MoveTEST PlayerMoves;

    //Rotation
    public float rotZ;
    public float rotZH;
    public float rotZG;

    public Animator Animator;

    public PlayerMovement ParentMoves;

    public GameObject FireLight;

    public int BulletsNum;

    public AudioSource GunShootSound;
    public AudioSource reloadGUN;

void Start()
    {
        BulletsNum = 7;
        ShootisDone = true;
        // The base x scale is stored once, so facing can later be set as +x or -x without
        // compounding.
        x = transform.localScale.x;
        ls = transform.localScale;
        xH = Head.transform.localScale.x;
        lsH = Head.transform.localScale;
        FacingRight = true;
        rotZ = 0;
        rotZH = 0;
        rotZG = 0;
        MinAngleH = -25f;
        MaxAngleH = 25f;
        MinAngleG = -45f;
        MaxAngleG = 45f;

    }
    void Update()
    {
        Vector3 diference = Input.mousePosition - Camera.main.WorldToScreenPoint(transform.position);
        // Rounded to whole degrees in the -180 to 180 range that Atan2 returns; a cursor straight
        // above the gun gives 90, and one straight to the left gives 180.
        rotZ = Mathf.RoundToInt(Mathf.Atan2(diference.y, diference.x) * Mathf.Rad2Deg);
        FirePoint.rotation = Quaternion.Euler(0, 0, rotZ);



        if (diference.x >= 0) // смотрим справа
        {
            MinAngleH = -20f;
            MaxAngleH = 40f;

            MinAngleG = -40;
            MaxAngleG = 45;

            // On the right side, the head follows only between -20 and 40 degrees, exclusive;
            // outside that range it keeps its last rotation while the gun still turns fully.
            if (rotZ > MinAngleH && rotZ < MaxAngleH) // резкий поворот тела
            {
                lsH.x = x;
                Head.transform.localScale = lsH;
                Head.transform.rotation = Quaternion.Euler(0, 0, rotZ);
            }

            transform.rotation = Quaternion.Euler(0, 0, rotZ); // поворот оружия
            ls.x = x;
            transform.localScale = ls;

            Player.transform.rotation = Quaternion.Euler(0, 0, 0);
            PlayerMoves.FacingRight = true;
            // When the parent is shot or dead, its facing is forced to match the cursor side
            // through Flip.
            if ((ParentMoves.isShooted || ParentMoves.isDead) && ParentMoves.FacingRight == false)
            {
                ParentMoves.Flip();
            }
        }
        else if (diference.x < 0)
        {
            MinAngleH = -115;
            MaxAngleH = 120f;

            MinAngleG = 140;
            MaxAngleG = -145;

            Player.transform.rotation = Quaternion.Euler(0, 180, 0); // резкий поворот тела
            PlayerMoves.FacingRight = false;
            if (ParentMoves.isShooted == true || ParentMoves.isDead == true)
            {
                if (ParentMoves.FacingRight == true)
                {
                    ParentMoves.Flip();
                }
            }

            // On the left side rotZ lies near plus or minus 180, so the head band is written as
            // above 140 or below -155; for example, rotZ 170 sets the head to 350, which is -10
            // degrees, with its x scale negated.
            if (rotZ > 140f || rotZ < -155f)
            {
                lsH.x = -x;
                Head.transform.localScale = lsH;
                Head.transform.rotation = Quaternion.Euler(0, 0, rotZ + 180);
            }

            // With the x scale negated, a rotation of rotZ + 180 points the mirrored barrel back
            // along rotZ, toward the cursor.
            transform.rotation = Quaternion.Euler(0, 0, rotZ + 180); // поворот оружия
            ls.x = -x;
            transform.localScale = ls;
        }
        // ShootisDone is set in Start and not cleared here, so BulletsNum is the working limit:
        // each press fires one bullet and takes one round.
        if (Input.GetButtonDown("Fire1") && ShootisDone && BulletsNum > 0)
        {
            Animator.SetTrigger("Shoot");
            Instantiate(Bullet, FirePoint.position, FirePoint.rotation);
            Instantiate(SplashShoot, FirePoint.position, FirePoint.rotation);
            BulletsNum--;

        }
        // At zero the reload starts once; its Reload flag holds it until the animation refills the
        // magazine.
        if (BulletsNum == 0 && Animator.GetBool("Reload") == false)
        {
            reloadGUN.Play();
            Animator.SetBool("Reload", true);
        }
        // R starts a reload at any count; the magazine is refilled only when StopReload runs.
        if (Input.GetKeyDown(KeyCode.R) && ShootisDone)
        {
            reloadGUN.Play();
            Animator.SetBool("Reload", true);
        }
       
    }
    void FixedUpdate() { }

    void StopShoot()
    {
        Animator.SetTrigger("Shoot");
    }
    void StopReload()
    {
        Animator.SetBool("Reload", false);
        BulletsNum = 7;
    }
    void StartShoot()
    {
        FireLight.SetActive(true);
        GunShootSound.Play();
    }
    void StopLight()
    {
        FireLight.SetActive(false);
    }
}

/*
 * Player controller for a side-view shooter character. Update reads horizontal input and drives
 * the animator. Holding Fire2 aims and drops the force multiplier to 65. Fire1 while aiming spawns
 * a bullet and a muzzle splash and uses one of 7 rounds. R, or an empty magazine, starts a reload.
 * FixedUpdate pushes the Rigidbody2D while CanMove is true. StartShoot, StopShoot, StartReload,
 * StopReload and Walk are not called in this class. They toggle CanMove, isShooting and
 * isReloading, which gate input, movement and flipping.
 */
using UnityEngine;

public class STAZHER_CONTROLLER : MonoBehaviour
{
   [Header("Components")]
    public float MoveSpeed;
    /// <summary>
    /// False only between StartReload and StopReload, and it blocks Fire1 during that time.
    /// </summary>
    public bool isShooting=true;
     public Rigidbody2D rb;
    public bool CanMove;
    public  Vector2  direction;
    public int BulletsNum;
    public bool isAiming;
    
    /// <summary>
    /// The force multiplier that moveCharacter actually uses. It switches between MoveSpeed and 65
    /// while aiming.
    /// </summary>
    public float MOVESPEED;
    public Transform FirePoint;
    public GameObject Bullet;
    /// <summary>
    /// Keeps the reload sound to one play per reload, because StartReload runs every frame while
    /// BulletsNum is 0.
    /// </summary>
    public bool REOLADING=true;
    public GameObject SplashShoot;
    public bool isReloading=false;
    public bool FacingRight;
     [Header("Phisics")]
     public float MaxSpeed= 7f;

    [Header("Collision")]
    public bool onGround;
    public Animator Animator;
    public LayerMask groundLayer;
    public float vSpeed;
    [Header("Sounds")]
    public AudioSource STEP;
    public AudioSource GunShootSound;
    public AudioSource reloadGUN;

    void Start()
    {
        // Awake sets the same values, so these fields are initialised even before Start runs.
        MOVESPEED=MoveSpeed;
        vSpeed=0;
        FacingRight = true;
        BulletsNum =7;
        GetComponent<Animator>().SetBool("StopShoot",true);

    }

    private void Awake()
    {
        MOVESPEED=MoveSpeed;
        FacingRight = true;
        isShooting=true;
        isAiming=false;
        REOLADING=true;
        isReloading=false;
    }


    void Update()
    {
       direction = new Vector2(Input.GetAxisRaw("Horizontal"), 0f);
        Animator.SetFloat("Speed", Mathf.Abs(direction.x));

                // Direction is the input relative to facing. Facing left and pressing right gives
                // 1 × -1 = -1, so the animator sees +1 for moving toward the facing side and -1
                // for moving away.
                if(FacingRight)
                {
                    GetComponent<Animator>().SetFloat("Direction", Input.GetAxisRaw("Horizontal"));
                }
                if(!FacingRight)
                {
                    GetComponent<Animator>().SetFloat("Direction", Input.GetAxisRaw("Horizontal")*-1);
                }
 
                    // CanMove is false during shooting and reloading, and isShooting is false
                    // during reloading, so a shot needs the aim held, an idle state and at least
                    // one round.
                    if (Input.GetButtonDown("Fire1")&& CanMove && isAiming&& isShooting && BulletsNum>0 )
                    {
                       GetComponent<Animator>().SetTrigger("Shoot"); 
                      Instantiate(Bullet,FirePoint.position,FirePoint.rotation);
                      Instantiate(SplashShoot,FirePoint.position,FirePoint.rotation);
                     BulletsNum-=1;
                   
                    }

                    // This is checked before GetButton. On the release frame GetButton is already
                    // false, so the aim is cleared and MOVESPEED returns to MoveSpeed.
                    if (Input.GetButtonUp("Fire2")&& CanMove)
                    {
                         MOVESPEED=MoveSpeed;
                        Animator.SetBool("Aiming",false);
                        GetComponent<Animator>().SetBool("Shooting",false);
                        isAiming=false;
                    }

                  if (Input.GetButton("Fire2")&& CanMove)
                    {
                         MOVESPEED=65;
                        Animator.SetBool("Aiming",true);
                        isAiming=true;
                    }

                    // The call repeats every frame at 0 rounds until StopReload sets 7.
                    if(BulletsNum==0){StartReload();}

                    // R reloads even with a full magazine.
                    if (Input.GetKeyDown(KeyCode.R))
                    {
                        StartReload();
                    }
            
        }

        private void FixedUpdate()
    {
        if (CanMove)
        {
            moveCharacter(direction.x);
        }
    }

/// <summary>
/// The force is Horizontal × MOVESPEED along x, for example 1 × 85 = 85 to the right. MaxSpeed
/// limits only flipping, not the force: the sprite turns only while |velocity.x| is below 7.
/// </summary>
void moveCharacter(float Horizontal) {
rb.AddForce(new Vector2(1,0)*Horizontal*MOVESPEED);
 if (Mathf.Abs(rb.velocity.x) < MaxSpeed)
        {
        if(Horizontal > 0 && !FacingRight ||  Horizontal < 0 && FacingRight)
        {
        Flip();
        }
        }
 }
    /// <summary>
    /// Rotating 180° about Y mirrors the sprite and its FirePoint child. Flipping is locked while
    /// aiming or reloading.
    /// </summary>
    public void Flip(){
   if (!isAiming && !isReloading)
        {
        FacingRight = !FacingRight;
        transform.rotation = Quaternion.Euler(0, FacingRight ? 0 : 180,0);
        }
    }

 private void Walk()
{
    if (CanMove){STEP.Play();}
}

/// <summary>
/// Zeroing the velocity and clearing CanMove stops both FixedUpdate's force and Fire1 until
/// StopShoot.
/// </summary>
private void StartShoot()
{
    
    CanMove=false;
    GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
    GetComponent<Animator>().SetBool("Shooting",true);
    GetComponent<Animator>().SetBool("StopShoot",false);
    GunShootSound.Play();
   
    

}

/// <summary>
/// Turns off the Aiming bool in every case. When Fire2 is still held, Update's GetButton branch
/// sets aiming again on the next frame. The two checks below reset aim and speed if Fire2 was
/// released this frame or is not held.
/// </summary>
private void StopShoot()
{
    isShooting=true;
    CanMove=true;
    Animator.SetBool("Aiming",false);
    GetComponent<Animator>().SetBool("Shooting",false);
    GetComponent<Animator>().SetBool("StopShoot",true);
     GetComponent<Animator>().ResetTrigger("Shoot");
     if (Input.GetButtonUp("Fire2"))
                    {
                         MOVESPEED=MoveSpeed;
                        Animator.SetBool("Aiming",false);
                        GetComponent<Animator>().SetBool("Shooting",false);
                        isAiming=false;
                    }
       if (!Input.GetButtonUp("Fire2") && !Input.GetButton("Fire2"))
                    {
                         MOVESPEED=MoveSpeed;
                        Animator.SetBool("Aiming",false);
                        GetComponent<Animator>().SetBool("Shooting",false);
                        isAiming=false;
                    }
 
}


/// <summary>
/// Clears isShooting to block Fire1 and sets isReloading to block Flip. It also stops the body.
/// </summary>
private void StartReload()
{
     isReloading=true;
    CanMove=false;
    isShooting=false;
   GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
    if (REOLADING)
    {
        reloadGUN.Play();
        REOLADING=false;
    }
    GetComponent<Animator>().ResetTrigger("Shoot");
    Animator.SetBool("Reload",true);
    Animator.SetBool("Shooting",false);
    Animator.SetBool("Aiming",false);
   

}

/// <summary>
/// Refills the magazine to 7 and re-enables movement and shooting. It clears the aim with the same
/// Fire2 checks as StopShoot.
/// </summary>
private void StopReload()
{
    isReloading=false;
    CanMove=true;
    isShooting=true;
    Animator.SetBool("Reload",false);
    REOLADING=true;
    BulletsNum=7;
      if (Input.GetButtonUp("Fire2"))
                    {
                         MOVESPEED=MoveSpeed;
                        Animator.SetBool("Aiming",false);
                        GetComponent<Animator>().SetBool("Shooting",false);
                        isAiming=false;
                    }
       if (!Input.GetButtonUp("Fire2") && !Input.GetButton("Fire2"))
                    {
                         MOVESPEED=MoveSpeed;
                        Animator.SetBool("Aiming",false);
                        GetComponent<Animator>().SetBool("Shooting",false);
                        isAiming=false;
                    }
}

}

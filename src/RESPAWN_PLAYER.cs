/*
 * Handles death and respawn for the PlayerMovement player this is attached to. Entering a trigger
 * tagged "Respawn" stores the player's position and marks which of three named checkpoints was
 * reached. While the player is dead, a black overlay fades in. At full black, the next scene loads
 * if no checkpoint was reached. Otherwise the player is moved back, healed and reset, AWaiken
 * starts the fade-out, and resetENEMYS is raised near full black and lowered about a second into
 * the fade-out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class RESPAWN_PLAYER : MonoBehaviour
{
    public PlayerMovement Player;
    public PlayerHealth playerHealth;
    float PlayerX;
    float PlayerY;
    float PlayerZ;
    public string NextScene;
    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    public int Elevator_Black_Alpha;
    /// <summary>
    /// Only one of these three checkpoint flags is true at a time; the trigger handler sets one and
    /// clears the other two.
    /// </summary>
    public bool respowned;
    public bool respowned2;
    public bool respowned3;
    public bool AWaiken;
    public bool resetENEMYS;
    /// <summary>
    /// RELOADENEMYS is not read or written in this class.
    /// </summary>
    public bool RELOADENEMYS;
    public GameObject DEADLIGTH;

    void Start()
    {
        Elevator_Black_Alpha = 0;
    }

    void Update()
    {
        if (Player.isDead)
        {
            Elevator_Black_ON();
        }

        if (AWaiken)
        {
            Elevator_Black_OFF();
        }
    }
    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Respawn"))
        {
            // Stores this object's own position at the moment it touches the checkpoint, so the
            // player respawns where it entered that trigger.
            PlayerX = transform.position.x;
            PlayerY = transform.position.y;
            PlayerZ = transform.position.z;
            if (TalkInfo.name == "respowner")
            {
                respowned = true; respowned2 = false; respowned3 = false;
            }
            if (TalkInfo.name == "respowner2")
            {
                respowned = false; respowned2 = true; respowned3 = false;
            }
            if (TalkInfo.name == "respowner3")
            {
                respowned = false; respowned2 = false; respowned3 = true;
            }
        }
    }

    void Elevator_Black_ON()
    {
        // Elevator_Black_Alpha is 0 until a fade completes, so the Image lookup happens here while
        // fading in from a clear screen.
        if (Elevator_Black_Alpha == 0)
        {
            ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        }

        // Fades in at 0.4 alpha per second, taking 2.5 s from 0 to 1.
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a + 0.4f * Time.deltaTime);
        // Without any checkpoint, death at full black restarts from NextScene instead of
        // respawning.
        if (ElevatorImageAlpha.color.a >= 1f && !respowned && !respowned2 && !respowned3)
        {
            Elevator_Black_Alpha = 1;
            SceneManager.LoadScene(NextScene);
        }

        // With a checkpoint, resetENEMYS goes true once alpha reaches 0.8, which at 0.4 per second
        // is 0.5 s before full black.
        if (ElevatorImageAlpha.color.a >= 0.8)
        {
            if (respowned || respowned2 || respowned3)
            {
                if (!resetENEMYS)
                {
                    resetENEMYS = true;
                }
            }
        }

        if (ElevatorImageAlpha.color.a >= 1f)
        {
            if (respowned || respowned2 || respowned3)
            {
                Elevator_Black_Alpha = 1;
                // Unlike the BAM respawners, this keeps the stored Z.
                transform.position = new Vector3(PlayerX, PlayerY, PlayerZ);
                Player.HiddenShoot = false;
                Player.BloodedByRope = false;
                playerHealth.CharacterisLiveB = true;
                playerHealth.Health = 100;
                // Clearing isDead stops Elevator_Black_ON in the next Update, so this restore
                // block runs once per death.
                Player.isDead = false;
                Player.CanMove = true;
                Player.MoveSpeed = 85;
                Player.HiddenShoot = false;
                Player.isHidding = false;
                Player.inHiddingZone = false;
                Player.BeforeDeath = false;
                Player.BloodSHOOT.SetActive(false);
                GetComponent<Animator>().SetBool("Death_Pistol", false);
                GetComponent<Animator>().SetBool("HiddenShoot", false);
                GetComponent<Animator>().SetBool("DEATHinBLOOD", false);
                GetComponent<Animator>().SetBool("inBLOOD", false); GetComponent<Animator>().SetBool("isRUN", false);
                // Both colliders are turned back on and the body is made Dynamic again, so the
                // restored player collides and falls normally.
                GetComponent<BoxCollider2D>().enabled = true;
                GetComponent<CircleCollider2D>().enabled = true;
                DEADLIGTH.SetActive(false);
                GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                // AWaiken hands the overlay to Elevator_Black_OFF, which fades it out at 0.9 alpha
                // per second.
                AWaiken = true;
            }
        }
    }

    void Elevator_Black_OFF()
    {
        // Movement is turned on for every frame of the fade-out, not only at its end.
        Player.CanMove = true;
        if (Elevator_Black_Alpha == 1)
        {
            StartCoroutine(Resetter());
        }

        ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a - 0.9f * Time.deltaTime);
        if (ElevatorImageAlpha.color.a <= 0f)
        {
            // At alpha 0 both flags clear, which ends the fade-out and lets the next death fetch
            // the Image again.
            Elevator_Black_Alpha = 0;
            AWaiken = false;
        }
    }
    IEnumerator Resetter()
    {
        // If resetENEMYS is raised, it is lowered one second after the coroutine starts.
        if (resetENEMYS)
        {
            yield return new WaitForSeconds(1);
            resetENEMYS = false;
        }
    }
}

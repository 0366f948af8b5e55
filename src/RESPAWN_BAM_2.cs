/*
 * Works like the other BAM respawners, for a scene with two demons and a monster talk trigger. On
 * the frame the player's fade flag reaches 1 while the player is alive, it destroys all
 * ENEMY-tagged objects and spawns both demons again. It also resets the talk trigger's flags,
 * audio and lights, and brings the player back at this trigger's position in a talking pose. The
 * overlay then fades at 0.9 alpha per second and holds the player still until it reaches 0, which
 * rearms the reset.
 */
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RESPAWN_BAM_2 : MonoBehaviour
{
    public GameObject Elevator_Black;
    public Image ElevatorImageAlpha;
    public int Elevator_Black_Alpha;
    public BAM_CONTROLLER Player;
    public Transform Demon_Point1;
    public Transform Demon_Point2;
    public GameObject _DEMON1;
    public GameObject _DEMON2;
    public MONSTER_DETECT_TALK _TALK;
    public GameObject RESPAWN_POINT_1;

    float PlayerX;
    float PlayerY;
    float PlayerZ;
    bool ResetENEMYS = true;

    void Start()
    {
        // Removes the object in RESPAWN_POINT_1 as soon as this component starts.
        Destroy(RESPAWN_POINT_1);
    }

    void Update()
    {


        // The !Player.dead check means a reset starts only if the player is already marked alive
        // when the fade flag appears.
        if (Player.Elevator_Black_Alpha == 1 && !Player.dead && ResetENEMYS)
        {
            EnterRESPAWN();
            ResetENEMYS = false;
        }

        if (Player.Elevator_Black_Alpha == 1)
        {
            Elevator_Black_Alpha = 1;
            Elevator_Black_OFF();
        }

    }

    void Elevator_Black_OFF()
    {
        if (Elevator_Black_Alpha == 1)
        {
            Player.CanMove = false;
        }

        ElevatorImageAlpha = Elevator_Black.GetComponent<Image>();
        ElevatorImageAlpha.color = new Color(ElevatorImageAlpha.color.r, ElevatorImageAlpha.color.g, ElevatorImageAlpha.color.b, ElevatorImageAlpha.color.a - 0.9f * Time.deltaTime);
        if (ElevatorImageAlpha.color.a <= 0f)
        {
            Elevator_Black_Alpha = 0;
            Player.Elevator_Black_Alpha = 0;
            ResetENEMYS = true;
        }
    }



    void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        if (TalkInfo.CompareTag("Player"))
        {
            PlayerX = transform.position.x;
            PlayerY = transform.position.y;
            PlayerZ = transform.position.z;

        }
    }

    public void EnterRESPAWN()
    {
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("ENEMY"))
            Destroy(enemy);

        Instantiate(_DEMON1, Demon_Point1.position, Demon_Point1.rotation);
        Instantiate(_DEMON2, Demon_Point2.position, Demon_Point2.rotation);

        // Clears the talk trigger's progress, with DOit_NOW and onetime false and Doit3 true. This
        // lets its encounter play again after the respawn.
        _TALK.DOit_NOW = false; _TALK.onetime = false; _TALK.Doit3 = true;
        // Stops both tracks the trigger may have started, so the chase music does not carry on
        // into the respawn.
        _TALK.DRUMS.Stop(); _TALK.CORRIDOR_HORROR.Stop();
        // Restores the steady light and turns off the blinking one, matching the state before the
        // encounter.
        _TALK.NOT_BLINK_LIGHT.SetActive(true); _TALK.BLINK_LIGHT.SetActive(false);

        Player.transform.position = new Vector3(PlayerX, PlayerY, 0f);
        if (!Player.FacingRight)
        {
            Player.Flip();
        }
        // Clears dead and keeps CanMove false. The fade keeps movement off and does not turn it
        // back on here.
        Player.dead = false;
        Player.CanMove = false;
        Player.Animator.SetBool("Dead", false);
        Player.Animator.SetBool("Reload", false);
        Player.Animator.SetBool("Aiming", false);
        // Starts the player in the TalkF pose, while the two combat-related bools are cleared.
        Player.Animator.SetBool("TalkF", true);
    }
}

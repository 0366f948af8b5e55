/*
 * Polls library progress every frame and links each event to the next step. Taking the card powers
 * the first-floor elevator and enables the DUDE check. The player reaching that check raises the
 * second brother with a horror sound, and the end of that talk makes him disappear. Taking the
 * professor's key unlocks the exit.
 */
using UnityEngine;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Video;
using Random = System.Random;


public class LibraryManager : MonoBehaviour
{

    public ElevatorDoors elevatorDoorsFirstFlour;
    public TakeAndDesapear CARD;
    public GameObject NeedCard;
    public GameObject dUDE_CHECK;
    public DUDE_CHECK dUDE_CHECK_Script;
    public SecondBro_HHHr SecondBro_HHHr;
    
    public Professor_Talk professor_;
    public GameObject TakeCheck_EXIT;
    public RoomDOORS EXIT;

    private bool RiseBro;
    private bool TalkBro;

    [Header("HORRORSOUND")]
    public AudioSource HHrBroSound;
    


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (CARD.Taken)
        {
            elevatorDoorsFirstFlour.ElevatorIsON = true;
            NeedCard.SetActive(false);
            dUDE_CHECK.SetActive(true);
        }


        // RiseBro and TalkBro latch, so the sound and brother flags are set only once, while the
        // card and key blocks rerun on every frame that their condition holds.
        if (dUDE_CHECK_Script.PlayerIsHere && RiseBro != true)
        {
            SecondBro_HHHr.RiseBrother = true;
            HHrBroSound.Play();
            RiseBro = true;
        }

        if (dUDE_CHECK_Script.talkIsEnded && TalkBro != true)
        {
            SecondBro_HHHr.RiseBrother = false;
            SecondBro_HHHr.DisapearBrother = true;
            TalkBro = true;
        }
        
        if (professor_.KeyIsTaken)
        {
            TakeCheck_EXIT.SetActive(false);
            EXIT.ElevatorIsON = true;
        }
        
    }
}

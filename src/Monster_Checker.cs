/*
 * Runs a scripted fight. Start freezes the BAM_CONTROLLER and makes the BAM object's box and
 * circle colliders triggers and its body kinematic. When an object named "BLACK_MONSTER_2" enters
 * this trigger, Update starts a timed chain of coroutines: BACKER shoots, the second monster dies
 * after 2.2 s, the pistol phase starts 1.5 s later, and the first monster dies 2 s after that.
 * Once both are dead and the BACKER_TALKER reports its talk ended, a falling monster object
 * appears after 1 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Pathfinding;

public class Monster_Checker : MonoBehaviour
{
    public BAM_CONTROLLER _CONTROLLER;
    public GameObject BAM;
    private bool MonsterIsHere;
    public BACKER bACKER;
    public BLACK_MONSTER_2 mONSTER_2;
    public BLACK_MONSTER_1 mONSTER_1;
    public GameObject PlMonster_2;
    public GameObject PlMonster_1;
    public ParticleSystem BHELL;
    public ParticleSystem BHELL2;
    public GameObject BLACKSCR_1;
    public GameObject BLACKSCR_2;
    private bool AllMonstersDIE;
    public BACKER_TALKER aCKER_TALKER;
    public GameObject MONSTER_FALLL;
    public GameObject impulse1;
    public GameObject impulse2;
    private bool doit = true;




    void Start()
    {
        if (doit == true)
        {
            _CONTROLLER.CanMove = false;
        }
        BAM.GetComponent<BoxCollider2D>().isTrigger = true;
        BAM.GetComponent<CircleCollider2D>().isTrigger = true;
        BAM.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        doit = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (MonsterIsHere == true)
        {
            bACKER.SHOOT = true;
            BLACKSCR_1.SetActive(true);
            PlMonster_1.SetActive(true);
            BHELL.Play();
            // Cleared in the same frame so the chain starts once per matching trigger entry.
            MonsterIsHere = false;
            StartCoroutine(PlayerStop());
        }
        if (aCKER_TALKER.TalkIsEND == true && AllMonstersDIE == true)
        {
            // Cleared before starting the coroutine, so Monster_Show runs once even if TalkIsEND
            // stays true.
            AllMonstersDIE = false;
            StartCoroutine(Monster_Show());
        }
    }
    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        // Matching is by object name, so renaming that object stops the fight from starting.
        if (TalkInfo.name == "BLACK_MONSTER_2")
        {
            MonsterIsHere = true;
        }
    }

    private IEnumerator PlayerStop()
    {
        yield return new WaitForSeconds(2.2f);
        bACKER.SHOOT = false;
        PlMonster_2.GetComponent<Animator>().SetBool("Die", true);
        mONSTER_2.CanMove = false;
        impulse2.SetActive(false);
        // Velocity is zeroed as well as CanMove being cleared, so the body stops at once instead
        // of coasting.
        PlMonster_2.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        BHELL.Stop();
        StartCoroutine(PlayerSecond());
    }
    private IEnumerator PlayerSecond()
    {
        yield return new WaitForSeconds(1.5f);
        BLACKSCR_2.SetActive(true);
        bACKER.SHOOT_Pistol = true;
        StartCoroutine(PlayerThird());
        BHELL2.Play();
    }
    private IEnumerator PlayerThird()
    {
        yield return new WaitForSeconds(2f);
        bACKER.SHOOT_Pistol = false;
        PlMonster_1.GetComponent<Animator>().SetBool("Die", true);
        impulse1.SetActive(false);
        mONSTER_1.CanMove = false;
        PlMonster_1.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        BHELL2.Stop();
        // Counting from the trigger entry: the second monster dies at 2.2 s, the pistol starts at
        // 3.7 s, and this point is reached at 5.7 s.
        AllMonstersDIE = true;
    }
    private IEnumerator Monster_Show()
    {
        yield return new WaitForSeconds(1f);
         MONSTER_FALLL.SetActive(true);
    }

}

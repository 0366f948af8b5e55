/*
 * Runs an officer's roulette scene with up to four tries. Setting letsRoll shows the roulette and
 * starts the roll animation. When RULLETTE.spin turns false, the roulette is hidden and a bullet
 * sound plays once. KillOrLive either fires, killing the boy and the player, or clicks, depending
 * on bulletchecker.DeathBullet. goback clears the animator and counts tries in popitki, starting
 * the next try after 4 s or ending with the fourth text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Cinemachine;
using UnityEngine.UI;

public class RIPPER_OFFICER : MonoBehaviour
{
    public Transform FirePoint;
    public GameObject SplashShoot;
    public RUSSIAN_RELLETTE RULLETTE;
    public bulletchecker bullname;
    public bool letsRoll;
    public Second_Bullet_Text second_Bullet_Text;
    public Third_Bullet_Text third_Bullet_Text;
    public Forth_Bullet_Script forth_Bullet_Text;
    public DialogManager dialogManager;
    public GameObject BOY;
    public PreRUSSIAN_RULLETE preRUSSIAN_RULLETE;

    /// <summary>
    /// Starts at 1, so the first goback makes it 2 and starts the second try.
    /// </summary>
    public int popitki = 1;
    bool playSoundBullet;
    public PlayerMovement Player;
    public AudioSource Rulette_Bullet;
    public AudioSource Shoot;

    void Start()
    {
        
    }

    void Update()
    {
        if (letsRoll)
        {
            StartRullete();
            // Cleared right away so StartRullete runs on one frame only.
            letsRoll = false;
        }

        // This runs on every frame while spin is false, not only once, so Stop_ROLL and the hidden
        // roulette stay forced on until a try sets spin back to true.
        if (!RULLETTE.spin)
        {
            StopRullete();
            // playSoundBullet is cleared in StartRullete, so the bullet sound plays once per
            // round.
            if (!playSoundBullet)
            {
                Rulette_Bullet.Play();
                playSoundBullet = true;
            }
        }

        // Once the fourth text has finished, the roulette is marked as over.
        if (forth_Bullet_Text.StopTalk)
        {
            preRUSSIAN_RULLETE.rulletteisover = true;
        }
    }

    void StartRullete()
    {
        RULLETTE.ShowRullette = true;
        GetComponent<Animator>().SetBool("Start_ROLL", true);
        playSoundBullet = false;
    }
    void ROLL()
    {
        GetComponent<Animator>().SetBool("ROLL", true);

    }
    void StopRullete()
    {
        RULLETTE.ShowRullette = false;
        GetComponent<Animator>().SetBool("Stop_ROLL", true);
    }
    void KillOrLive()
    {
        // The death branch plays the shot and the splash at FirePoint, and sets isDead on the
        // player; any other result only plays the click.
        if (bullname.DeathBullet)
        {
            GetComponent<Animator>().SetBool("KILL", true);
            Shoot.Play();

            Instantiate(SplashShoot, FirePoint.position, FirePoint.rotation);
            BOY.GetComponent<Animator>().SetBool("Shooted", true); Player.isDead = true;
        }

        if (!bullname.DeathBullet)
        {
            GetComponent<Animator>().SetBool("KLICK", true);
        }
    }

    void spin()
    {
        GetComponent<Animator>().SetBool("SPIN", true);
    }

    void goback()
    {
        // Stops any pending SecondTry or ThirdTry, so a goback during their 4 s wait cancels the
        // next round.
        StopAllCoroutines();
        GetComponent<Animator>().SetBool("KLICK", false);
        GetComponent<Animator>().SetBool("SPIN", false);
        GetComponent<Animator>().SetBool("Start_ROLL", false);
        GetComponent<Animator>().SetBool("Stop_ROLL", false);
        GetComponent<Animator>().SetBool("ROLL", false);

        // Counts tries: 2 and 3 start a delayed new round with the matching text, and 4 ends the
        // game; values above 4 do nothing.
        popitki += 1;
        if (popitki == 2)
        {
            second_Bullet_Text.TimeToTalk = true;
            StartCoroutine(SecondTry());
        }
        if (popitki == 3)
        {
            second_Bullet_Text.TimeToTalk = false;
            third_Bullet_Text.TimeToTalk = true;
            StartCoroutine(ThirdTry());
        }

        if (popitki == 4)
        {
            // At the fourth try, spin is set false and NowWeCanPlay is cleared, and only the
            // fourth text stays active.
            RULLETTE.spin = false;
            second_Bullet_Text.TimeToTalk = false;
            third_Bullet_Text.TimeToTalk = false;
            forth_Bullet_Text.TimeToTalk = true;
            RULLETTE.NowWeCanPlay = false;           
        }
    }

    IEnumerator SecondTry()
    {
        // After 4 s the animator bools are cleared and letsRoll is set, which restarts the round
        // in the next Update. spin is set true so Update stops forcing the stop state.
        yield return new WaitForSeconds(4);
        GetComponent<Animator>().SetBool("KLICK", false);
        GetComponent<Animator>().SetBool("SPIN", false);
        GetComponent<Animator>().SetBool("Start_ROLL", false);
        GetComponent<Animator>().SetBool("Stop_ROLL", false);
        GetComponent<Animator>().SetBool("ROLL", false);

        letsRoll = true; RULLETTE.spin = true; RULLETTE.SecondTry = true; RULLETTE.ShowRullette = true;

    }
    IEnumerator ThirdTry()
    {
        yield return new WaitForSeconds(4);
        GetComponent<Animator>().SetBool("KLICK", false);
        GetComponent<Animator>().SetBool("SPIN", false);
        GetComponent<Animator>().SetBool("Start_ROLL", false);
        GetComponent<Animator>().SetBool("Stop_ROLL", false);
        GetComponent<Animator>().SetBool("ROLL", false);

        // Clears SecondTry and sets ThirdTry so the roulette knows which round is playing.
        letsRoll = true; RULLETTE.spin = true; RULLETTE.SecondTry = false; RULLETTE.ThirdTry = true; RULLETTE.ShowRullette = true;
    }
}

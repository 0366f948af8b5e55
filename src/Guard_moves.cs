/*
 * Turns a guard toward the player during three conversations by watching flags on talk, talk2 and
 * talk3. The first reaction fires once only, because flip and endTalk are never reset. The second
 * and third re-arm through paired start and end flags each time onetime goes true and then false.
 * A second after a conversation ends the guard turns back; after the third it also plays PowerOn
 * and sets light_off two seconds later.
 */
using System.Collections;
using UnityEngine;

public class Guard_moves : MonoBehaviour
{
    public guard_talk talk;
    public guard_talk_2 talk2;
    public Guard_talk_3 talk3;
    bool FacingRight = true;
    bool flip;
    bool endTalk;

    bool startTalk2;
    bool endTalk2;

    bool startTalk3;
    public bool endTalk3;

    public bool light_off;





    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (talk.onetime && !flip)
        {
            Flip();
            flip=true;
            GetComponent<Animator>().SetBool("Talk", true);

        }
        if (talk.EndTalk && !endTalk)
        {
            endTalk = true;
            StartCoroutine(Goflip());
        }



        if (talk2.onetime && !startTalk2)
        {
            Flip();
            startTalk2 = true;
            endTalk2 = false;
            GetComponent<Animator>().SetBool("Talk", true);

        }
        // Fires on the frame onetime returns to false after a started talk; clearing startTalk2
        // lets the next conversation turn the guard again.
        if (!talk2.onetime && !endTalk2 && startTalk2)
        {
            endTalk2 = true;
            startTalk2 = false;
            StartCoroutine(Goflip());
        }


        if (talk3.onetime && !startTalk3)
        {
            Flip();
            startTalk3 = true;
            endTalk3 = false;
            GetComponent<Animator>().SetBool("Talk", true);

        }
        if (!talk3.onetime && !endTalk3 && startTalk3)
        {
            endTalk3 = true;
            startTalk3 = false;
            talk3.onetime = false;
            StartCoroutine(GoflipPower());
        }
    }

    public void Flip()
    {
        FacingRight = !FacingRight;
        // Facing is a Y rotation of 0 or 180 degrees, so each call mirrors the guard and two calls
        // restore it.
        transform.rotation = Quaternion.Euler(0, FacingRight ? 0 : 180, 0);
    }


    IEnumerator Goflip()
    {
        yield return new WaitForSeconds(1);
        Flip();
        GetComponent<Animator>().SetBool("Talk", false);
    }

    IEnumerator GoflipPower()
    {
        yield return new WaitForSeconds(1);
        Flip();
        GetComponent<Animator>().SetBool("PowerOn", true);
        StartCoroutine(Light_OF());

    }

    IEnumerator Light_OF()
    {
        yield return new WaitForSeconds(2);
        light_off = true;

    }

    void HandIsUp()
    {
        GetComponent<Animator>().SetBool("HandUp", true);
    }






}

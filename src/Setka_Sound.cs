/*
 * Plays SetkaSound whenever an object named exactly DUDE collides with this one.
 */
using UnityEngine;

public class Setka_Sound : MonoBehaviour
{
   

    [Header("Sounds")]
    public AudioSource SetkaSound;
 

    private void OnCollisionEnter2D(Collision2D TalkInfo)
    {
        if (TalkInfo.gameObject.name == "DUDE")
        {
            SetkaSound.Play();
        }
    }
}

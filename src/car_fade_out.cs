using UnityEngine;

public class car_fade_out : MonoBehaviour
{
public AudioSource Cart_Motor;
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Volume can go slightly below zero on the last step; AudioSource clamps it. At 0.7 per
        // second, full volume fades out in about 1.4 s.
        if(Cart_Motor.volume > 0)
        {Cart_Motor.volume = Cart_Motor.volume - 0.7f * Time.deltaTime;}
    }
}

using UnityEngine;

public class Card_RED : MonoBehaviour
{
    public Material CardMaterial;
    public float CardAmount;
    float FireRate;
    float FireTime;

    // Start is called before the first frame update
    void Start()
    {
        FireRate = 2;
        // The first pulse comes on the first physics step, then one every 2 seconds.
        FireTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // Each pulse adds 1, then this lerp decays it toward 0, so the shader sees a spike that
        // fades.
        CardAmount = Mathf.Lerp(CardAmount, 0, Time.deltaTime*5);

        // Clamping here keeps the value sent to the material within 0 to 1 even right after a
        // pulse.
        CardAmount = Mathf.Clamp(CardAmount, 0f, 1f);
        CardMaterial.SetFloat("_SpiderAmount", CardAmount);
       
        
    }

    void FixedUpdate()
    {
        if (Time.time > FireTime)
        {
            CardAmount = CardAmount + 1;
            FireTime = Time.time + FireRate;
        }
    }


   
}

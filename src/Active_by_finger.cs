using UnityEngine;

public class Active_by_finger : MonoBehaviour
{
    public float GuardAmount;
    public Material GuardMaterial;
    public float blinkSpeed = 5f;
    public bool TimeToBlink;
    private bool blinked;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (TimeToBlink == true)
        {
            GuardAmount = Mathf.Lerp(GuardAmount, 0, Time.deltaTime * blinkSpeed);
            GuardAmount = Mathf.Clamp(GuardAmount, 0f, 1f);
            // Writes the shared Material asset, affecting every renderer using it; the shader sees
            // the clamped value.
            GuardMaterial.SetFloat("_GuardAmount", GuardAmount);
            // The blink adds one only on its first frame; after that the value eases back to 0.
            if (blinked == false)
            {
                GuardAmount += 1;
                blinked = true;
            }
        }
    }
}

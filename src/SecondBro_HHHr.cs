/*
 * Fades a figure by writing BrotherAmount to the material's _Progress property on each physics
 * step. RiseBrother raises the value by 0.01 up to 30. DisapearBrother, which acts only once
 * RiseBrother is cleared, lowers it by 0.4 with no lower bound.
 */
using UnityEngine;

public class SecondBro_HHHr : MonoBehaviour
{
    public Material BrotherMaterial;
    public float BrotherAmount;
    public bool RiseBrother;
    public bool DisapearBrother;
    private bool Smoke;
    public ParticleSystem SmokeSystem;


    // Start is called before the first frame update
    void Start()
    {
        BrotherMaterial.SetFloat("_Progress", BrotherAmount);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void FixedUpdate()
    {
        // Going from 0 to 30 at 0.01 per step takes about 3000 steps, roughly 60 s at Unity's
        // default 0.02 s fixed step.
        if (RiseBrother == true && BrotherAmount < 30)
        {
            BrotherMaterial.SetFloat("_Progress", BrotherAmount);
            BrotherAmount += 0.01f;
            // Smoke is never reset, so a single burst fires across both phases; if the rise
            // already emitted, the disappearance emits none.
            if(Smoke == false)
            {
                SmokeSystem.Emit(30);
                Smoke = true;
            }
        }
        if(RiseBrother == false && DisapearBrother == true)
        {
            BrotherMaterial.SetFloat("_Progress", BrotherAmount);
            BrotherAmount -= 0.4f;
            if (Smoke == false)
            {
                SmokeSystem.Emit(30);
                Smoke = true;
            }
        }
    }
}

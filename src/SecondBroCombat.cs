/*
 * Animates a figure by writing BrotherAmount into the material's _Progress property on each
 * physics step. RiseBrother raises the value to 0.6 and fires the Enter animation and a smoke
 * burst once. StopHit halts the body and starts a faster climb toward 30; ShhhEnd swaps that climb
 * for a slow fall toward 0. Hit sets the Hit animation and pushes the body right.
 */
using UnityEngine;

public class SecondBroCombat : MonoBehaviour
{
    public Material BrotherMaterial;
    public Rigidbody2D rb;
    public float BrotherAmount;
    public bool RiseBrother;
    private bool Smoke;
    private bool ShhBroo;
    private bool ShhooBrooEnd;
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
        // The value from before the increment is written, so the material is one step behind.
        // Rising from 0 by 0.03 stops after about 20 steps.
        if(RiseBrother == true && BrotherAmount < 0.6)
        {
            BrotherMaterial.SetFloat("_Progress", BrotherAmount);
            BrotherAmount += 0.03f;
            if(Smoke == false)
            {
                GetComponent<Animator>().SetBool("Enter",true);
                SmokeSystem.Emit(30);
                Smoke = true;
            }
        }
        // From 0.6 to 30 at 0.13 per step takes about 227 fixed steps.
        if (ShhBroo == true && BrotherAmount < 30)
        {
            BrotherMaterial.SetFloat("_Progress", BrotherAmount);
            BrotherAmount += 0.13f;
        }
        // ShhhEnd clears ShhBroo before it sets this flag, so the climb and the fall never run
        // together. The field can end slightly below zero, but the material only receives positive
        // values.
        if (ShhooBrooEnd == true && BrotherAmount > 0)
        {
            BrotherMaterial.SetFloat("_Progress", BrotherAmount);
            BrotherAmount -= 0.01f;
        }
    }

    private void Hit()
    {
        GetComponent<Animator>().SetBool("Hit", true);
        // Only the horizontal speed is set; the current vertical speed is kept, so gravity still
        // applies.
        rb.velocity = new Vector2(5, rb.velocity.y);
    }
    private void StopHit()
    {
        rb.velocity = new Vector2(0, 0);
        ShhBroo = true;
    }

    private void Shh()
    {
        GetComponent<Animator>().SetBool("Shh", true);
        SmokeSystem.Emit(30);
    }
    private void ShhhEnd()
    {
        ShhBroo = false;
        ShhooBrooEnd = true;
    }


}

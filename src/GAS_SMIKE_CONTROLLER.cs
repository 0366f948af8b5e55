/*
 * Steers a particle system's force over lifetime from the DIRECTION value, rebuilding the curve
 * and reassigning the force's x component every frame. The curve is scaled by 1.5: a constant -1
 * gives a force of -1.5 for DIRECTION 1 and -1, a constant 1 gives +1.5 for 2, and 0 gives no
 * force. Only x is written in every case, and a DIRECTION outside -1..2 leaves the last setting in
 * place.
 */
using UnityEngine;

public class GAS_SMIKE_CONTROLLER : MonoBehaviour
{
    public int DIRECTION;
    public int AIMING;
    private Transform Gmoke_Position;
   

    // Start is called before the first frame update
    void Start()
    {
        // Starts at 0, which gives no sideways force.
        DIRECTION = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (DIRECTION == 1) // RIGHT 
        {
            var FOR = GetComponent<ParticleSystem>().forceOverLifetime;
            FOR.enabled = true;

            AnimationCurve FOR_LINE = new AnimationCurve();
            // Keys sit at 0 and 0.75 of the particle lifetime; past the last key the curve holds
            // its last value.
            FOR_LINE.AddKey(0.0f, -1f);
            FOR_LINE.AddKey(0.75f, -1f);

            FOR.x = new ParticleSystem.MinMaxCurve(1.5f, FOR_LINE);
        }


        if (DIRECTION == 0) // DOWN
        {
            var FOR = GetComponent<ParticleSystem>().forceOverLifetime;
            FOR.enabled = true;

            AnimationCurve FOR_LINE = new AnimationCurve();
            FOR_LINE.AddKey(0.0f, 0f);
            FOR_LINE.AddKey(0.0f, 0f);

            FOR.x = new ParticleSystem.MinMaxCurve(1.5f, FOR_LINE);
        }

        if (DIRECTION == -1) // LEFT
        {
            var FOR = GetComponent<ParticleSystem>().forceOverLifetime;
            FOR.enabled = true;

            AnimationCurve FOR_LINE = new AnimationCurve();
            FOR_LINE.AddKey(0.0f, -1f);
            FOR_LINE.AddKey(0.75f, -1f);

            FOR.x = new ParticleSystem.MinMaxCurve(1.5f, FOR_LINE);
        }

        if (DIRECTION == 2) // UP
        {
            var FOR = GetComponent<ParticleSystem>().forceOverLifetime;
            FOR.enabled = true;

            AnimationCurve FOR_LINE = new AnimationCurve();
            FOR_LINE.AddKey(0.0f, 1f);
            FOR_LINE.AddKey(0.75f, 1f);

            FOR.x = new ParticleSystem.MinMaxCurve(1.5f, FOR_LINE);
        }

    }
}

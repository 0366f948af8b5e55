using UnityEngine;

public class DEAD_DUDE_SCR : MonoBehaviour
{
    public GameObject LightCREEPOBJ;
    public GameObject BloodLight;
    public ParticleSystem Bloodd;
    public GameObject BloodLightRED;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// These methods have no callers here; their names fit animation events.
    /// </summary>
    void LightCREEPStart()
    {
        BloodLight.SetActive(true);
    }
    void LightCREEPStop()
    {
        BloodLightRED.SetActive(false);
        BloodLight.SetActive(false);
    }

    /// <summary>
    /// This starts the blue light and blood light together with the blood particles.
    /// </summary>
    void BLUELightCREEPStart()
    {
        LightCREEPOBJ.SetActive(true);
        BloodLight.SetActive(true);
        Bloodd.Play();
    }
}

using UnityEngine;

public class MONSTER_INST_UNIVERSE : MonoBehaviour
{
    public Transform Inst_Point;
    public GameObject MONSTER;
    public bool Doit = true;
    public BAM_CONTROLLER _CONTROLLER;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    
    
    private void OnTriggerEnter2D(Collider2D TalkInfo)
    {
        // Spawns once, and only while gas is on; the _2 variant is the same but spawns only while
        // gas is off.
        if (TalkInfo.CompareTag("Player") && Doit == true && _CONTROLLER.GAS_IS_ON == true)
        {
            Instantiate(MONSTER,Inst_Point.position,Inst_Point.rotation);
            Doit = false;
        }
    }
}

using UnityEngine;

public class MONSTER__INST_UNIVERSE_2 : MonoBehaviour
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
        // Mirror of MONSTER_INST_UNIVERSE: spawns one monster, and only when GAS_IS_ON is false.
        if (TalkInfo.CompareTag("Player") && Doit == true && _CONTROLLER.GAS_IS_ON == false)
        {
            Instantiate(MONSTER,Inst_Point.position,Inst_Point.rotation);
            Doit = false;
        }
    }
}

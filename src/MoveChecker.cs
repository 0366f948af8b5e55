/*
 * Once the object named DUDE enters this trigger, activates Poslushnik_Pistol and sets its GoWalk.
 * There is no exit handler, so dudehere stays true and both are reapplied every frame after that.
 */
using UnityEngine;

public class MoveChecker : MonoBehaviour
{
    public GameObject Poslushnik_Pistol;
    public Transform InstPoint;
    public Prislignik_Moves_and_Fire Poslushnik_Pistol_Moves;
    bool dudehere;

    void Start()
    {
        
    }
    void Update()
    {
        if(dudehere == true)
        {
            Poslushnik_Pistol.SetActive(true);
            Poslushnik_Pistol_Moves.GoWalk = true;
        }
    }

    private void OnTriggerEnter2D(Collider2D HitInfo)
    {
        if(HitInfo.name == "DUDE")
        {
            dudehere = true;
        }    
    }
}

/*
 * Context-menu tool: collects this transform and every descendant depth-first, then adds a
 * HingeJoint2D to each, connected to the Rigidbody2D of the bone before it.
 */
using System.Collections.Generic;
using UnityEngine;

public class JointCreator : MonoBehaviour
{
    [SerializeField] private List<GameObject> allBones;

    [ContextMenu("CreateJoints")]
    void CreateJoint()
    {
        allBones = new List<GameObject>();
        GetBone(this.transform);
        Rigidbody2D previousBone = null;

        for (int i = 0; i < allBones.Count; i++)
        {
            allBones[i].AddComponent<HingeJoint2D>();
            if (previousBone != null)
            {
                allBones[i].GetComponent<HingeJoint2D>().connectedBody = previousBone;
            }
            // Depth-first order: for root A with children B (holding C) and D, D connects to C,
            // not to A.
            previousBone = allBones[i].GetComponent<Rigidbody2D>();

        }
    }

    void GetBone(Transform bone)
    {
        allBones.Add(bone.gameObject);
        foreach (Transform childBone in bone)
        {

            GetBone(childBone);
        }
    }


}

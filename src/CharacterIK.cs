/*
 * Each frame, turns the Animator's spine bone toward Target and then adds Offset as an extra Euler
 * rotation. This runs in LateUpdate, after animation has posed the bone for that frame.
 */
using UnityEngine;

public class CharacterIK : MonoBehaviour
{

    public Transform Target;
    public Vector3 Offset;
    private Animator anim;
    private Transform chest;

    void Start()
    {
        anim = GetComponent<Animator>();
        chest = anim.GetBoneTransform(HumanBodyBones.Spine);
    }

    void LateUpdate()
    {
        if (chest)
        {
            chest.LookAt(this.Target.position);
            chest.rotation = chest.rotation * Quaternion.Euler(Offset);
        }
    }
}

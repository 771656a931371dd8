// Small replacements for the third-party assets the scripts use, not the assets themselves:
// the members the scripts call, and the motor's gravity.
using UnityEngine;

namespace SWS
{
    /// <summary>The path ride; BikeCutscene only enables it.</summary>
    public class splineMove : MonoBehaviour { }
}

public class VehicleCamera : MonoBehaviour
{
    public Transform target;
    public float distance;
}

public class AttackTriggerC : MonoBehaviour
{
    public GameObject mainModel;
}

/// <summary>Pulls its character down with gravity while enabled.</summary>
public class CharacterMotorC : MonoBehaviour
{
    public CharacterMotorMovement movement = new();
    float fall;

    void Update()
    {
        var controller = GetComponent<CharacterController>();
        fall = controller.isGrounded ? 0 : fall + movement.gravity * Time.deltaTime;
        controller.Move(Vector3.down * (fall * Time.deltaTime));
    }
}

public class CharacterMotorMovement
{
    public float gravity;
}

using UnityEngine;

public class gameplay : MonoBehaviour
{
    // The chosen character; it also picks the rider variant at the goal.
    public static int count;
}

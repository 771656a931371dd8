/*
 * Returns the dog at index gameplay.count, a static shared across scripts.
 */
using UnityEngine;

public class dogsactive : MonoBehaviour
{
    public GameObject[] dogs;

    public GameObject getActivePlayer()
    {
        return dogs[gameplay.count];
    }
}

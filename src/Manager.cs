/*
 * Only holds a game manager reference set in the inspector, with no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class Manager : MonoBehaviour
{
    public GameObject gameManager;
}

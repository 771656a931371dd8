/*
 * Deactivates its own GameObject four seconds after Start, without destroying it.
 */
using UnityEngine;

public class DestroyGameobject : MonoBehaviour
{
    void Start()
    {
        Invoke("Objectoff", 4f);
    }

    void Update()
    {
        
    }

    public void Objectoff ()
    {
        gameObject.SetActive(false);
    }
}

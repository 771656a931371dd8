using UnityEngine;

/// <summary>
/// Empty behaviour; attaching it changes nothing at runtime.
/// </summary>
public class FireBullet : MonoBehaviour
{
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

/*
 * Destroys its own object one second after spawning. Until then, any "Bike"-tagged collider that
 * touches it is destroyed and DestroyEffect is spawned at that bike's position.
 */
using UnityEngine;

public class attackprefabremove : MonoBehaviour
{
    public GameObject DestroyEffect;

    void Start()
    {
        Destroy(gameObject, 1);
    }

    void OnTriggerEnter(Collider other) 
    {
        if (other.gameObject.CompareTag("Bike"))
        {
            Destroy(other.gameObject);
            Instantiate(DestroyEffect, other.transform.position, other.transform.rotation);
            print ("Rock");
        }

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

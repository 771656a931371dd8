using UnityEngine;

public class MinimapMark : MonoBehaviour
{
    public GameObject target;

    // Start is called before the first frame update
    void Start()
    {
        // Without a target, Update never moves the marker.
        if (!target)
        {
            target = null;
            print("Please give a target to minimap mark script");
        }    
    }

    // Update is called once per frame
    void Update()
    {
        if (target)
        {
            // Copies only the target's X and Z, keeping the marker's own map height.
            transform.position = new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z);
        }
    }
}

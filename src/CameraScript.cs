using UnityEngine;

public class CameraScript : MonoBehaviour
{

    /// <summary>
    /// Holds view transforms; nothing in this class reads them.
    /// </summary>
    public Transform[] cameraSwitchView;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}

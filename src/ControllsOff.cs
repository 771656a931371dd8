/*
 * Each frame, hides the joystick, camera and fire controls once the BikeCutscene on Player sets
 * controlsoff. Player must carry a BikeCutscene component, or the check throws. Nothing here shows
 * the controls again.
 */
using UnityEngine;
public class ControllsOff : MonoBehaviour
{
    public GameObject Player;
    public GameObject Joystick;
    public GameObject PlayerCfpp;
    public GameObject Singlefire;
    public GameObject Multiplefire;
   void Start()
    {
   }

    // Update is called once per frame
    void Update()
    {
        if (Player)
        {
            if (Player.GetComponent<BikeCutscene>().controlsoff)
            {
                Joystick.gameObject.SetActive(false);
                PlayerCfpp.gameObject.SetActive(false);
                Singlefire.gameObject.SetActive(false);
                Multiplefire.gameObject.SetActive(false);
            }
        } 
    }
}

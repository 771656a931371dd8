/*
 * Toggles a flight mode for the active player from UI buttons. Entering flight zeroes
 * CharacterMotorC gravity, disables the motor, raises animator layer 1 and swaps the visible
 * buttons. While flying, Update moves the CharacterController by the up or down flags, and landing
 * calls flyingout to undo all of it. Every call fetches the player through dogsactive on
 * Questmanager, so whichever dog is active at that moment is affected.
 */
using UnityEngine;
using UnityEngine.UI;

public class flying : MonoBehaviour
{
    public Image btn_flyin;
    public Image btn_flyout;

    public GameObject btn_up;
    public GameObject btn_down;

    public bool up;
    public bool down;

    public bool flying_status;
    public GameObject Questmanager;
    float pos_y;

    public GameObject Cameraobj;

    public bool Flying;

    public GameObject Hero;
       // Start is called before the first frame update
    void Start()
    {
        down=false;
        up=false;
        flying_status=false;
        btn_up.SetActive(false);
        btn_down.SetActive(false);
        btn_flyin.gameObject.SetActive(true);
        btn_flyout.gameObject.SetActive(false);
        Flying=false;
        
    }

    // Update is called once per frame
    void Update()
    {
        // Time.deltaTime makes the climb or descent one unit per second whatever the frame rate.
        if(up)
        {
            Questmanager.GetComponent<dogsactive>().getActivePlayer().GetComponent<CharacterController>().Move(Vector3.up * Time.deltaTime);
        }
        
        if (down)
        {
             Questmanager.GetComponent<dogsactive>().getActivePlayer().GetComponent<CharacterController>().Move(Vector3.down * Time.deltaTime);
        }

       // flying_status keeps this from calling flyingout on every grounded frame while not flying.
       if(Questmanager.GetComponent<dogsactive>().getActivePlayer().GetComponent<CharacterController>().isGrounded && flying_status==true)
        {
            
               flyingout();
               print("grounded");
               
        }
    }


   


    public void flyingin()
    {
         Flying=true;
        
        flying_status=true;
        up = false;
        down = false;

        btn_up.SetActive(true);
        btn_down.SetActive(true);
        btn_flyout.gameObject.SetActive(true);
        btn_flyin.gameObject.SetActive(false);
        Questmanager.GetComponent<dogsactive>().getActivePlayer().GetComponent<AttackTriggerC>().mainModel.GetComponent<Animator>().SetLayerWeight(1,1.0f);
        
        // Zeroing gravity and disabling the motor hand vertical movement to the up and down flags;
        // flyingout restores both.
        Questmanager.GetComponent<dogsactive>().getActivePlayer().GetComponent<CharacterMotorC>().movement.gravity=0;
        Questmanager.GetComponent<dogsactive>().getActivePlayer().GetComponent<CharacterMotorC>().enabled=false;

          // Lifting one unit takes the controller off the ground, so the isGrounded check in
          // Update does not end flight at once.
          Questmanager.GetComponent<dogsactive>().getActivePlayer().GetComponent<CharacterController>().Move(Vector3.up);
        
        
    }

    public void flyingout()
    {
        Flying=false;
        flying_status=false;
        up = false;
        down = false;
        
        btn_up.SetActive(false);
        btn_down.SetActive(false);
        btn_flyout.gameObject.SetActive(false);
        btn_flyin.gameObject.SetActive(true);
        Questmanager.GetComponent<dogsactive>().getActivePlayer().GetComponent<AttackTriggerC>().mainModel.GetComponent<Animator>().SetLayerWeight(1,0f);
        
        // 30 is the gravity restored on landing, replacing the 0 set by flyingin.
        Questmanager.GetComponent<dogsactive>().getActivePlayer().GetComponent<CharacterMotorC>().movement.gravity=30;
        
        Questmanager.GetComponent<dogsactive>().getActivePlayer().GetComponent<CharacterMotorC>().enabled=true;

    }

    /// <summary>
    /// ups, dows and stop keep at most one direction active at a time; stop also records the
    /// player's current height in pos_y.
    /// </summary>
    public void ups()
    {
        down = false;
        up = true;
    }

    public void dows()
    {
        up = false;
        down = true;
    }

    public void stop()
    {
        up = false;
        down = false;
        pos_y = Questmanager.GetComponent<dogsactive>().getActivePlayer().transform.position.y;
    }

   
}

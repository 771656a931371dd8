/*
 * Starts a bike cutscene when a collider tagged "Bike" enters this object's trigger. It hides that
 * bike, the player and the on-screen controls, then shows this level's bike model, waypoint and
 * rider and points the vehicle camera at the model. Five seconds later it plays a sound and asks
 * the QuestManager to show its success box. Start first hides every level model and waypoint and
 * reads the level number, which indexes Levelsmodels, Waypoint and Playeron. ControllsOff reads
 * the controlsoff flag as well.
 */
using UnityEngine;
using SWS;
public class BikeCutscene : MonoBehaviour
{
    QuestManager Qm;
    public GameObject Hero;
    public GameObject Player;
    public GameObject[] Levelsmodels;
    public GameObject[] Waypoint;
    public GameObject MainCam;
    /// <summary>
    /// Set true only by the trigger and never reset here, so once a bike arrives the controls stay
    /// hidden.
    /// </summary>
    public bool controlsoff;
    public GameObject Joystick;
    public GameObject PlayerCfpp;
    public GameObject Singlefire;
    public GameObject Multiplefire;
    public GameObject Canvas;
    public GameObject Pause;
    public GameObject info;
    public GameObject MiniMap;
    QuestProgress questProgress;
    public AudioClip successSound;
    public int Level;
    public Playeronbike[] Playeron;
    void Start()
    {
        for (int i = 0; i < Waypoint.Length; i++)
        {
            Waypoint[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < Levelsmodels.Length; i++)
        {
            Levelsmodels[i].gameObject.SetActive(false);
        }
        Qm = FindObjectOfType(typeof(QuestManager)) as QuestManager;
        questProgress = FindObjectOfType(typeof(QuestProgress)) as QuestProgress;

        controlsoff = false;
        // This index must fit Levelsmodels, Waypoint and Playeron, or the trigger throws; for
        // example, levelno 2 needs at least three entries in each.
        Level = Qm.levelno;
   }

    void Update()
    {
        // Applied again every frame while controlsoff is true, so anything that re-enables these
        // objects is hidden on the next frame.
        if (controlsoff)
        {
            Joystick.gameObject.SetActive(false);
            PlayerCfpp.gameObject.SetActive(false);
            Singlefire.gameObject.SetActive(false);
            Multiplefire.gameObject.SetActive(false);
            Canvas.gameObject.SetActive(false);
            MiniMap.gameObject.SetActive(false);
            Pause.gameObject.SetActive(false);
            info.gameObject.SetActive(false);
        }
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Bike"))
        {
            controlsoff = true;
            other.gameObject.SetActive(false);
            Levelsmodels[Level].gameObject.SetActive(true);
            Waypoint[Level].gameObject.SetActive(true);
            // The splineMove component is enabled only after the model and its Waypoint entry are
            // active.
            Levelsmodels[Level].GetComponent<splineMove>().enabled = true;

            // gameplay.count chooses which rider appears and must be a valid index into that
            // level's playeronbikea array.
            Playeron[Level].playeronbikea[gameplay.count].gameObject.SetActive(true);
            MainCam.GetComponent<VehicleCamera>().target = Levelsmodels[Level].transform;
            MainCam.GetComponent<VehicleCamera>().distance = 15;
            Player.gameObject.SetActive(false);

            // Invoke finds the method by its name string, so renaming success would stop this call
            // without a compile error.
            Invoke("success", 5f);
        }
    }

    void success ()
    {
        if (successSound)
        {
            GetComponent<AudioSource>().PlayOneShot(successSound, 0.8f);
        }
        Qm.showSuccessBox();
    }
	/// <summary>
	/// Serializable so the inspector can edit a separate rider array for each level.
	/// </summary>
	[System.Serializable]
    public class Playeronbike
    {
        public GameObject[] playeronbikea;
    }
}

/*
 * Builds one level's scene from plain GameObjects and components, and keeps references to the
 * pieces that Program and the tests drive or inspect. The constructor clears the static engine
 * scene. It then creates the quest manager and level root, the character with its motor, model and
 * pickup handler, the minimap mark, the flying buttons, and the goal with its cutscene, controls
 * and rider models. The static helpers make hidden objects, parented children and tagged collider
 * objects.
 */
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.UI;

// One level's scene, built in code and wired as the Inspector would: the quest manager, the
// character in play, the flying controls and the goal. Building it empties the scene first.
public class Level
{
    public GameObject Manager, Root, Player, Model, Marker, Goal, Path, RiderModel, Camera, Bike;
    public GameObject[] Controls, Riders;
    public QuestManager Quest;
    public flying Flying;
    public BikeCutscene Cutscene;
    public ControllsOff Off;

    public Level()
    {
        // This must come first: each GameObject constructor registers itself in the engine's
        // static list, so clearing any later would drop parts of this level.
        Engine.Clear();
        // Index 1 makes dogsactive return Player (dogs[1]). It is also the rider the tests expect
        // the cutscene to show, Riders[1].
        gameplay.count = 1;
        Manager = new GameObject("Quest manager");
        Quest = Manager.AddComponent<QuestManager>();
        Root = new GameObject("Level 0");
        // Makes four children with the last one hidden (i = 3); saving a SaveObject is expected to
        // show child 3.
        for (int i = 0; i < 4; i++) Child("Level object " + i, Root).SetActive(i != 3);
        Quest.Levels = new[] { Root };
        Quest.SuccessBox = Hidden(new GameObject("Success box"));

        Player = new GameObject("Dog 1");
        Player.transform.position = new Vector3(5, 0, 8);
        Manager.AddComponent<dogsactive>().dogs = new[] { Hidden(new GameObject("Dog 0")), Player };
        Player.AddComponent<CharacterController>();
        Player.AddComponent<CharacterMotorC>().movement.gravity = 20;
        Model = Child("Model", Player);
        Model.AddComponent<Animator>();
        Player.AddComponent<AttackTriggerC>().mainModel = Model;
        Player.AddComponent<AudioSource>();
        // The stub AudioSource prints the clip's name, so the tests look for "Playing pick sound"
        // in the output.
        Player.AddComponent<HideCollectObject>().PickObjectSound = new AudioClip { name = "pick sound" };
        Marker = new GameObject("Minimap mark");
        // Height 50 is the mark's own; the tests expect the mark to follow the player's x and z
        // but keep this y.
        Marker.transform.position = new Vector3(0, 50, 0);
        Marker.AddComponent<MinimapMark>().target = Player;

        Flying = new GameObject("Flying controls").AddComponent<flying>();
        Flying.btn_flyin = new GameObject("Fly in").AddComponent<Image>();
        Flying.btn_flyout = new GameObject("Fly out").AddComponent<Image>();
        Flying.btn_up = new GameObject("Up");
        Flying.btn_down = new GameObject("Down");
        Flying.Questmanager = Manager;

        Goal = new GameObject("Goal");
        Goal.AddComponent<AudioSource>();
        Cutscene = Goal.AddComponent<BikeCutscene>();
        Off = new GameObject("Controls off").AddComponent<ControllsOff>();
        // ControllsOff is pointed at the goal object, not the character; the tests expect it to
        // stop hiding controls when this is null.
        Off.Player = Goal;
        Controls = new[] { "Joystick", "PlayerCfpp", "Singlefire", "Multiplefire", "Canvas", "Pause", "info", "MiniMap" }
            .Select(n => new GameObject(n)).ToArray();
        Cutscene.Joystick = Off.Joystick = Controls[0];
        Cutscene.PlayerCfpp = Off.PlayerCfpp = Controls[1];
        Cutscene.Singlefire = Off.Singlefire = Controls[2];
        Cutscene.Multiplefire = Off.Multiplefire = Controls[3];
        (Cutscene.Canvas, Cutscene.Pause, Cutscene.info, Cutscene.MiniMap) = (Controls[4], Controls[5], Controls[6], Controls[7]);
        Cutscene.Player = Player;
        RiderModel = new GameObject("Rider model");
        // Left disabled so the tests can see the cutscene enable the ride.
        RiderModel.AddComponent<splineMove>().enabled = false;
        Riders = new[] { Hidden(Child("Rider 0", RiderModel)), Hidden(Child("Rider 1", RiderModel)) };
        Cutscene.Levelsmodels = new[] { RiderModel };
        Cutscene.Waypoint = new[] { Path = new GameObject("Path") };
        Cutscene.Playeron = new[] { new BikeCutscene.Playeronbike { playeronbikea = Riders } };
        Cutscene.MainCam = Camera = new GameObject("Main camera");
        Camera.AddComponent<VehicleCamera>();
        Cutscene.successSound = new AudioClip { name = "success sound" };
        Bike = Thing("Bike");
    }

    static GameObject Hidden(GameObject hidden)
    {
        hidden.SetActive(false);
        return hidden;
    }

    public static GameObject Child(string name, GameObject parent)
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    public static GameObject Thing(string tag)
    {
        // Name and tag are both the given string. The Collider is what Touch hands to
        // OnTriggerEnter, which would get null without it.
        var thing = new GameObject(tag) { tag = tag };
        thing.AddComponent<Collider>();
        return thing;
    }

    // What physics does when other enters the trigger of who.
    public static void Touch(GameObject who, GameObject other) => who.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
}

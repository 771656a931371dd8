/*
 * Checks the game's scripts by building a fresh Level per test, sending trigger messages with
 * Level.Touch and stepping Engine frames of chosen lengths. It then asserts on active flags,
 * component state, positions and printed text. xUnit creates a new instance for every test, so
 * each one rebuilds the level and clears the static scene. Each also captures Console output and
 * runs one 0.1 s frame, so every script's Start has run before the test acts. Destroyed objects
 * are checked through the engine's implicit bool conversion.
 */
using System;
using System.IO;
using SWS;
using UnityEngine;
using Xunit;

// The engine stand-in's scene is static: one test at a time, each on a freshly built level.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Field initializers run before the constructor body, so the scene is rebuilt before output is
    /// captured and the first frame runs.
    /// </summary>
    readonly Level level = new Level();
    readonly StringWriter printed = new StringWriter();

    public GameTests()
    {
        Console.SetOut(printed);
        Engine.Frame(0.1f);
    }

    [Fact]
    public void BikeAtTheGoalPlaysTheCutsceneThenShowsSuccess()
    {
        Level.Touch(level.Goal, level.Bike);
        // Time.time is now 0.6: 0.1 from the constructor plus this 0.5.
        Engine.Frame(0.5f);
        Assert.All(level.Controls, c => Assert.False(c.activeSelf));
        Assert.False(level.Bike.activeSelf || level.Player.activeSelf || level.Riders[0].activeSelf);
        Assert.True(level.RiderModel.activeSelf && level.Path.activeSelf && level.Riders[1].activeSelf);
        Assert.True(level.RiderModel.GetComponent<splineMove>().enabled);
        var camera = level.Camera.GetComponent<VehicleCamera>();
        Assert.Same(level.RiderModel.transform, camera.target);
        Assert.Equal(15, camera.distance);

        level.Controls[4].SetActive(true);
        // At 4.6 s the canvas turned back on is hidden again and the success box is still off; the
        // next frame, at 5.6 s, shows the box.
        Engine.Frame(4);
        Assert.False(level.Controls[4].activeSelf || level.Quest.SuccessBox.activeSelf);
        Engine.Frame(1);
        Assert.True(level.Quest.SuccessBox.activeSelf);
        Assert.Contains("Playing success sound", printed.ToString());
    }

    [Fact]
    public void WithoutASuccessSoundTheSuccessBoxStillShows()
    {
        level.Cutscene.successSound = null;
        Level.Touch(level.Goal, level.Bike);
        // One 6 s frame brings Time.time to 6.1, so any Invoke queued before the frame and due by
        // then runs within it.
        Engine.Frame(6);
        Assert.True(level.Quest.SuccessBox.activeSelf);
    }

    [Fact]
    public void ControllsOffHidesItsFourControlsOnceTheGoalSaysSo()
    {
        level.Cutscene.enabled = false;
        level.Cutscene.controlsoff = true;
        Engine.Frame(0.1f);
        // Only the four controls ControllsOff shares with the cutscene are hidden; the Canvas,
        // Controls[4], stays on.
        Assert.All(level.Controls[..4], c => Assert.False(c.activeSelf));
        Assert.True(level.Controls[4].activeSelf);

        level.Controls[0].SetActive(true);
        // With no goal to watch, ControllsOff is expected to leave the re-shown joystick alone.
        level.Off.Player = null;
        Engine.Frame(0.1f);
        Assert.True(level.Controls[0].activeSelf);
    }

    [Fact]
    public void CollectingPlaysThePickSoundCountsTheTargetAndDestroysIt()
    {
        var coin = Level.Thing("CollectObject");
        Level.Touch(level.Player, coin);
        Engine.Frame(0.1f);
        Assert.Contains("Playing pick sound", printed.ToString());
        Assert.Equal(1, level.Quest.targetsDone);
        // The implicit bool is false once the destroy came due and the frame marked the coin dead.
        Assert.False(coin);
    }

    [Fact]
    public void SavingCountsTheTargetShowsChildThreeAndDestroysIt()
    {
        var pup = Level.Thing("SaveObject");
        Level.Touch(level.Player, pup);
        Engine.Frame(0.1f);
        Assert.Equal(1, level.Quest.targetsDone);
        Assert.True(level.Root.transform.GetChild(3).gameObject.activeSelf);
        Assert.False(pup);
    }

    [Fact]
    public void SavingOnALevelOfThreeChildrenShowsNothingAndStillDestroysIt()
    {
        var fourth = level.Root.transform.GetChild(3);
        // Detaching child 3 leaves the level root with three children, so the save has no fourth
        // child to show.
        fourth.parent = null;
        var pup = Level.Thing("SaveObject");
        Level.Touch(level.Player, pup);
        Engine.Frame(0.1f);
        Assert.False(fourth.gameObject.activeSelf || pup);
    }

    [Fact]
    public void FlightTakesOffClimbsHoldsAndLandsByItself()
    {
        var flight = level.Flying;
        var motor = level.Player.GetComponent<CharacterMotorC>();
        var animator = level.Model.GetComponent<Animator>();
        float Height() => level.Player.transform.position.y;
        Engine.Frame(0.1f);
        Assert.Equal(20, motor.movement.gravity);

        flight.flyingin();
        Assert.True(flight.btn_flyout.gameObject.activeSelf && flight.btn_up.activeSelf && flight.btn_down.activeSelf);
        Assert.False(flight.btn_flyin.gameObject.activeSelf || motor.enabled);
        Assert.Equal((1, 0, 1), (animator.GetLayerWeight(1), motor.movement.gravity, Height()));
        flight.ups();
        Engine.Frame(0.1f);
        Engine.Frame(0.3f);
        // Height was 1 at take-off; reaching 1.4 after 0.4 s of frames means a climb of one unit
        // per second of deltaTime.
        Assert.Equal(1.4, Height(), 4);
        flight.stop();
        Engine.Frame(0.1f);
        Assert.Equal(1.4, Height(), 4);

        flight.dows();
        for (int i = 0; i < 3; i++) Engine.Frame(0.5f);
        Assert.False(flight.Flying || flight.btn_flyout.gameObject.activeSelf || flight.btn_up.activeSelf);
        Assert.True(flight.btn_flyin.gameObject.activeSelf && motor.enabled);
        // Landing re-enables the motor, but the test expects gravity 30, not the starting 20.
        Assert.Equal((0, 30, 0), (animator.GetLayerWeight(1), motor.movement.gravity, Height()));
    }

    [Fact]
    public void AimTurnsTheSpineToTheTargetThenByTheOffset()
    {
        var spine = Rig("Spine");
        var arm = Rig("Arm");
        Engine.Frame(0.1f);
        // Facing the target at +x is a quarter turn about y; the offset adds another.
        Assert.Equal(1, spine.rotation.y, 4);
        Assert.Equal(Quaternion.identity, arm.rotation);
    }

    /// <summary>
    /// The bone is a direct child of the animator, named after the bone, which is how the engine's
    /// GetBoneTransform finds it; Arm matches no HumanBodyBones value.
    /// </summary>
    static Transform Rig(string bone)
    {
        var rig = new GameObject("Rig");
        rig.AddComponent<Animator>();
        var aim = rig.AddComponent<CharacterIK>();
        aim.Target = new GameObject("Target").transform;
        aim.Target.position = new Vector3(1, 0, 0);
        aim.Offset = new Vector3(0, 90, 0);
        return Level.Child(bone, rig).transform;
    }

    [Fact]
    public void MinimapMarkFollowsTheTargetAtItsOwnHeight()
    {
        level.Player.transform.position = new Vector3(-3, 7, 2);
        var lone = new GameObject("Lone mark");
        lone.transform.position = new Vector3(1, 2, 3);
        lone.AddComponent<MinimapMark>();
        Engine.Frame(0.1f);
        // The mark takes the player's x and z and keeps its own height of 50.
        Assert.Equal(new Vector3(-3, 50, 2), level.Marker.transform.position);
        Assert.Contains("Please give a target", printed.ToString());
        Assert.Equal(new Vector3(1, 2, 3), lone.transform.position);
    }

    [Fact]
    public void RockDestroysABikeItTouchesLeavesTheEffectThereAndLastsASecond()
    {
        var rock = new GameObject("Rock");
        rock.AddComponent<attackprefabremove>().DestroyEffect = new GameObject("Effect");
        Engine.Frame(0.1f);
        var bike = level.Bike.transform;
        bike.position = new Vector3(2, 0, 3);
        bike.rotation = Quaternion.Euler(new Vector3(0, 45, 0));
        var tree = Level.Thing("Tree");
        Level.Touch(rock, tree);
        Level.Touch(rock, level.Bike);
        // Read before the next frame, the last registered object is the effect copy the touch
        // made.
        var effect = Engine.objects[^1].transform;
        Engine.Frame(0.5f);
        Assert.True(tree && rock);
        Assert.False(level.Bike);
        Assert.Equal((bike.position, bike.rotation), (effect.position, effect.rotation));
        Engine.Frame(0.5f);
        // The rock, alive at 0.7 s, is gone at 1.2 s.
        Assert.False(rock);
    }

    [Fact]
    public void TimedObjectTurnsOffAfterFourSeconds()
    {
        var timed = new GameObject("Timed");
        timed.AddComponent<DestroyGameobject>();
        Engine.Frame(1);
        // Start ran in the 1 s frame at Time.time 1.1, so a four-second delay ends at 5.1: after
        // 4.85 here and before 5.35 on the next frame.
        Engine.Frame(3.75f);
        Assert.True(timed.activeSelf);
        Engine.Frame(0.5f);
        Assert.False(timed.activeSelf);
    }
}

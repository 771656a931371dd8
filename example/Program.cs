// The start: plays the engine's part for one level, sending the triggers that physics would, and
// prints the state the game's code leaves.
using System;
using UnityEngine;

var level = new Level();
var player = level.Player;
var motor = player.GetComponent<CharacterMotorC>();
var flight = level.Flying;
// The first frame runs every script's Start before any trigger is sent.
Engine.Frame(0.1f);

var coin = Level.Thing("CollectObject");
var pup = Level.Thing("SaveObject");
Level.Touch(player, coin);
Level.Touch(player, pup);
// Destroy only takes effect at the end of a frame, so this frame is needed before !coin and !pup
// can be true.
Engine.Frame(0.1f);
Console.WriteLine($"Collected and saved: targets done {level.Quest.targetsDone}, child 3 shown {level.Root.transform.GetChild(3).gameObject.activeSelf}, both gone {!coin && !pup}");

void Show(string step) => Console.WriteLine($"{step}: height {player.transform.position.y}, buttons fly in/out/up {flight.btn_flyin.gameObject.activeSelf}/{flight.btn_flyout.gameObject.activeSelf}/{flight.btn_up.activeSelf}, " +
    $"layer 1 weight {level.Model.GetComponent<Animator>().GetLayerWeight(1)}, gravity {motor.movement.gravity}, motor {motor.enabled}, marker at {level.Marker.transform.position}");
flight.flyingin();
Show("Take off");
flight.ups();
for (int i = 0; i < 3; i++) Engine.Frame(0.1f);
Show("Climbed three frames");
flight.stop();
Engine.Frame(0.1f);
Show("Stopped");
flight.dows();
// Stops after ten half-second frames even if the flight never ends.
for (int i = 0; i < 10 && flight.Flying; i++) Engine.Frame(0.5f);
Show("Descended and landed by itself");

// Sends the bike's collider to the goal's scripts as a trigger entry, the same touch the tests use
// to start the cutscene.
Level.Touch(level.Goal, level.Bike);
Engine.Frame(0.1f);
var camera = level.Camera.GetComponent<VehicleCamera>();
Console.WriteLine($"Bike at the goal: controls shown {Array.FindAll(level.Controls, c => c.activeSelf).Length}, rider model shown {level.RiderModel.activeSelf}, " +
    $"rider {gameplay.count} shown {level.Riders[gameplay.count].activeSelf}, camera on {camera.target.gameObject.name} at distance {camera.distance}");
while (!level.Quest.SuccessBox.activeSelf) Engine.Frame(1);
Console.WriteLine($"At {Time.time:F1} s: success box shown {level.Quest.SuccessBox.activeSelf}");

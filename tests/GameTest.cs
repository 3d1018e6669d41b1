/*
 * Provides the shared fixture for every test class: each test's constructor resets the Engine with
 * three scene names, and the static helpers create named GameObjects and colliders, send trigger
 * messages, capture console output and compare floats within 0.05. Level builds a whole gameplay
 * scene through PlayerPrefs, GameManager fields and the trackGameObjects references, and keeps
 * handles to it in track, paking and colliders for the tests to use. Engine and
 * GameManager.Instance are shared static state, so tests cannot run in parallel, and Level resets
 * only a few GameManager fields; tests set the other fields they rely on themselves.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds blank objects named as the scripts find them, with the scripts attached as the scene
/// files join them, and plays frames through the stand-in engine.
/// </summary>
public abstract class GameTest
{
    /// <summary>
    /// Read from GameManager.Instance; Level and the tests write its fields directly to put the
    /// scripts into the state a scene would reach.
    /// </summary>
    protected readonly GameManager game = GameManager.Instance;
    protected trackGameObjects track;
    protected collisionDetector paking;
    protected Collider colliders;

    protected GameTest()
    {
        // xUnit builds a new instance per test, so every test starts from a reset engine; the list
        // order gives scene indices, so index 0 is "1MainMenu", which the escape test in MenuTests
        // expects.
        Engine.Reset(new[] { "1MainMenu", "2Levels", "3gamePlay" });
    }

    /// <summary>
    /// The tag is set before parenting, and a null parent leaves the object at the scene root.
    /// </summary>
    protected static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        GameObject g = new GameObject(name);
        g.tag = tag;
        if (parent != null)
            g.transform.parent = parent.transform;
        return g;
    }

    protected static Collider Col(string name, string tag = "Untagged", GameObject parent = null)
    {
        return Make(name, parent, tag).AddComponent<BoxCollider>();
    }

    /// <summary>
    /// Names are name plus index, e.g. Many("sand", 2, true) gives active "sand0" and "sand1"; each
    /// gets a kinematic Rigidbody and a KGFMapIcon, and objects start inactive unless active is
    /// true.
    /// </summary>
    protected static GameObject[] Many(string name, int count, bool active = false)
    {
        GameObject[] all = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            all[i] = Make(name + i);
            all[i].AddComponent<Rigidbody>().isKinematic = true;
            all[i].AddComponent<KGFMapIcon>();
            all[i].SetActive(active);
        }
        return all;
    }

    /// <summary>
    /// GameObject.Find returns only active objects, so Shown also reports whether an object is
    /// active.
    /// </summary>
    protected static bool Shown(string name) { return GameObject.Find(name) != null; }
    /// <summary>
    /// Throws if the object is missing or inactive, because Find then returns null.
    /// </summary>
    protected static Vector3 At(string name) { return GameObject.Find(name).transform.localPosition; }
    protected static void Enter(GameObject trigger, Collider other) { trigger.SendMessage("OnTriggerEnter", other); }
    /// <summary>
    /// Accepts a window of ±0.05, e.g. Near(4f, x) passes for x from 3.95 to 4.05.
    /// </summary>
    protected static void Near(float expected, float actual) { Assert.InRange(actual, expected - 0.05f, expected + 0.05f); }

    protected static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // The finally block restores the previous Console.Out even if the action throws, so later
        // tests still print to the real console.
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>
    /// The gameplay scene of a level: "Track" with its references, "Timer", the panels,
    /// "PakingPoint", "dumperTruck" and the player's truck with its "Colliders"; one frame starts it.
    /// </summary>
    protected void Level(int level, int stored = 8, bool start = true)
    {
        // The key is spelled as the scripts read it and holds the chosen level; "Level" holds the
        // highest unlocked level, 8 by default.
        PlayerPrefs.SetInt("levelCondiotions", level);
        PlayerPrefs.SetInt("Level", stored);
        game.showCraneControls = game.hideCarControlls = false;
        game.parkCounter = 0;
        GameObject timer = Make("Timer");
        // Timer starts at y 4.5; RunTests expects it at 15 after a win and StageTests expects it
        // back at 4.5 after a stage.
        timer.transform.localPosition = new Vector3(0, 4.5f, 0);
        tk2dTextMesh text = timer.AddComponent<tk2dTextMesh>();
        foreach (string panel in new[] { "pause", "LevelComplete", "Congrats", "LevelFailed" })
            Make(panel).transform.localPosition = new Vector3(0, 15, 0);
        Make("dumperTruck");
        GameObject car = Make("Truck");
        // A nonzero start velocity lets the win test check that winning zeroes it.
        car.AddComponent<Rigidbody>().velocity = new Vector3(5, 0, 0);
        // Colliders is a child of Truck, so colliders.transform.root is the truck with its
        // Rigidbody.
        colliders = Col("Colliders", parent: car);
        track = Make("Track").AddComponent<trackGameObjects>();
        track.col = colliders;
        track.timetxt = text;
        track.timer = timer.AddComponent<TimeHandler>();
        track.carControls = Make("CarControls");
        track.craneControls = Make("CraneControls");
        track.fadeScreen = Make("Fade").AddComponent<MeshRenderer>();
        track.map = Make("Map");
        track.map.AddComponent<KGFMapSystem>();
        track.rccCam = Make("RCCCamera");
        track.rccCam.AddComponent<RCCCarCamera>();
        track.scrabCam = Make("ScrabCam");
        track.backDoor = Make("BackDoor");
        track.sandParticles = Make("SandParticles");
        track.craneSound = Make("CraneSound");
        track.craneCam = Make("CraneCam");
        track.scrapPart = Make("ScrapPart");
        track.arrow = Make("Arrow");
        // Only sands and vehicles start active; icons, blocks and the picked, dropped and dummy
        // vehicles stay hidden until a script shows them.
        track.sands = Many("sand", 2, true);
        track.vehicles = Many("vehicle", 4, true);
        track.mapPlayerIcons = Many("playerIcon", 4);
        track.mapDesIcons = Many("desIcon", 2);
        track.levelB = Many("block", 6);
        track.pickedVehicles = Many("picked", 2);
        track.dropedVehicles = Many("droped", 2);
        track.dummyVehicles = Many("dummy", 2);
        paking = Make("PakingPoint").AddComponent<collisionDetector>();
        paking.track = track.gameObject;
        paking.rcccam = track.rccCam;
        // With start false no frame runs, so the scripts' Start has not run yet; the rock test
        // relies on this.
        if (start)
            Engine.Frame(0.02f);
    }
}

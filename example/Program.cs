// Plays Unity's part, and no more: gives the stand-in engine the game's scenes, builds each one
// as its scene file would (blank objects carrying the project's scripts), then plays frames at
// 50 a second and acts as a player would, from the main menu to the second level unlocked.
using System;
using UnityEngine;

class Program
{
    /// <summary>
    /// Kept across scene loads so Main can reach objects Build made during a load: the menu and
    /// level-select scripts' objects, the parking trigger, and the truck's Colliders object.
    /// </summary>
    static GameObject menu, levelSelect, paking, colliders;

    /// <summary>
    /// With a parent, the new object becomes its last child and keeps its world position, which at
    /// creation is the origin.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null)
    {
        GameObject g = new GameObject(name);
        if (parent != null)
            g.transform.parent = parent.transform;
        return g;
    }

    /// <summary>
    /// Engine calls this on every load, after loadedLevelName is set. Any name but the first two
    /// builds the gameplay scene, here 3gamePlay.
    /// </summary>
    static void Build(string scene)
    {
        if (scene == "1MainMenu")
        {
            foreach (string name in new[] { "Play", "RateUs", "logo", "MainBox" })
                Make(name);
            menu = Make("MainMenu");
            menu.AddComponent<MainMenuEffects>();
        }
        else if (scene == "2Levels")
        {
            for (int i = 1; i <= 8; i++)
            {
                Make("lock" + i);
                GameObject level = Make("level" + i);
                level.transform.localScale = Vector3.zero;
                level.AddComponent<BoxCollider>();
                level.AddComponent<tk2dButton>();
            }
            GameObject loading = Make("Loading");
            // Loading starts inactive, and GameObject.Find skips inactive objects, so
            // LevelsEffects is handed it through loadingMenu.
            loading.SetActive(false);
            levelSelect = Make("Levels");
            levelSelect.AddComponent<LevelsEffects>().loadingMenu = loading;
        }
        else
        {
            GameObject timer = Make("Timer");
            timer.transform.localPosition = new Vector3(0, 4.5f, 0);
            tk2dTextMesh text = timer.AddComponent<tk2dTextMesh>();
            TimeHandler handler = timer.AddComponent<TimeHandler>();
            foreach (string name in new[] { "pause", "LevelComplete", "Congrats", "LevelFailed" })
                Make(name).transform.localPosition = new Vector3(0, 15, 0);
            GameObject truck = Make("Model_Trucks_Flatbed");
            truck.AddComponent<Rigidbody>();
            colliders = Make("Colliders", truck);
            GameObject camera = Make("RCCCamera");
            camera.AddComponent<RCCCarCamera>();
            GameObject fade = Make("Fade");
            GameObject track = Make("Track");
            trackGameObjects main = track.AddComponent<trackGameObjects>();
            // This one BoxCollider is both trackGameObjects.col and the collider Main sends to
            // OnTriggerEnter. GetComponent<Collider> finds it because BoxCollider derives from
            // Collider.
            main.col = colliders.AddComponent<BoxCollider>();
            main.timetxt = text;
            main.timer = handler;
            main.rccCam = camera;
            main.carControls = Make("CarControls");
            main.craneControls = Make("CraneControls");
            main.fadeScreen = fade.AddComponent<MeshRenderer>();
            paking = Make("PakingPoint");
            paking.AddComponent<BoxCollider>();
            collisionDetector detector = paking.AddComponent<collisionDetector>();
            detector.track = track;
            detector.rcccam = camera;
        }
        Console.WriteLine("scene loaded: " + scene);
    }

    static void Main()
    {
        // With a builder, Reset builds 1MainMenu at once, and prefs start empty, so
        // GetInt("Level") gives 0 until a script stores it.
        Engine.Reset(new[] { "1MainMenu", "2Levels", "3gamePlay" }, Build);
        // 3.5 s is 175 frames of 0.02 s.
        Engine.Play(3.5f);
        Console.WriteLine("menu: Play stands at x " + GameObject.Find("Play").transform.position.x + "; the player presses Play");
        // This stands in for the button press. A load it requests is done at the end of the first
        // frame that Play runs next.
        menu.SendMessage("playGame");
        Engine.Play(3);
        Console.WriteLine("level select: the player picks level 1 (stored Level " + PlayerPrefs.GetInt("Level") + ")");
        // The boxed 1 makes Engine.Call look for a method named level with one parameter.
        levelSelect.SendMessage("level", 1);
        Engine.Play(5.5f);
        Console.WriteLine("gameplay: the timer shows " + GameObject.Find("Timer").GetComponent<tk2dTextMesh>().text + "; the truck drives into PakingPoint");
        // Stands in for the physics event Unity would send when the truck reaches the trigger.
        paking.SendMessage("OnTriggerEnter", colliders.GetComponent<Collider>());
        Engine.Play(2);
        Console.WriteLine("LevelComplete stands at y " + GameObject.Find("LevelComplete").transform.localPosition.y
            + ", timeScale " + Time.timeScale + ", stored Level " + PlayerPrefs.GetInt("Level"));
    }
}

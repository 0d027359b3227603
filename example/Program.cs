/*
 * Drives one scripted run of the game through EngineHost without a real engine. It registers the
 * three scenes, loads the menu, advances time in fixed frames and calls the button handlers a
 * player would. Trigger contacts are sent by hand through Scenes.Touch, and each stage prints a
 * "== " line with state read back from scene objects, PlayerPrefs and Time. References are fetched
 * again by name or tag after any step that may load a scene or swap the vehicle.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the engine's part for one pass from the main menu to the next level: it loads the
/// scenes, runs the frames, presses the buttons a player would and delivers the race's contacts.
/// The game's own log lines come in between the step lines.
/// </summary>
public static class Program
{
    static void Step(string line) { Console.WriteLine("== " + line); }

    /// <summary>
    /// Counts objects by activeSelf and lists their names. When the join is empty it gives "none".
    /// For example, with only Gangster 1 active the Kill objective gives "Gangster 1".
    /// </summary>
    static string Shown(Objective objective)
    {
        string shown = string.Join(", ", objective.AsociatedObjects.Where(a => a.AObject.activeSelf).Select(a => a.AObject.name));
        return shown == "" ? "none" : shown;
    }

    static Transform[] Opponents(MissionController_racing624 mission)
    {
        // GetComponentsInChildren puts the container's own Transform first, so Skip(1) leaves only
        // the opponents. It sees only objects active in the hierarchy, so an inactive container
        // gives an empty array.
        return mission.Enemyplayer[GlobalScripts.CurrLevelIndex].GetComponentsInChildren<Transform>().Skip(1).ToArray();
    }

    public static int Main()
    {
        Scenes.Register();
        EngineHost.Load(Scenes.MenuScene);
        // Run(0.1f) is round(0.1 × 64) = 6 frames. The first frame runs Start, and a load
        // requested during a step takes effect at the start of the next frame.
        EngineHost.Run(0.1f);
        Step("main menu: Play");
        Scenes.Find<MainMenu_racing625>("MainMenu").Play();
        EngineHost.Run(0.1f);

        HorseSelection_racing625 selection = Scenes.Find<HorseSelection_racing625>("HorseSelection");
        Step("horse selection (scene " + SceneManager.GetActiveScene().buildIndex + "): next");
        selection.ShowNext();
        Step("shown: " + selection.GOList.Single(h => h.activeSelf).name + ", SelectedHorse " + PlayerPrefs.GetInt("SelectedHorse") + "; select");
        selection.ButtonNexLevel();
        EngineHost.Run(0.6f);

        GameManager_racing625 manager = Scenes.Find<GameManager_racing625>("GameManager");
        MissionController_racing624 mission = Scenes.Find<MissionController_racing624>("MissionController");
        ObjectiveHandler_racing624 objectives = Scenes.Find<ObjectiveHandler_racing624>("ObjectiveHandler");
        Level level = objectives.AllObjectives[GlobalScripts.CurrLevelIndex];
        Step("level " + GlobalScripts.CurrLevelIndex + " (scene " + SceneManager.GetActiveScene().buildIndex + "), half a second in: play button shown "
            + manager.PlayButton.activeSelf + ", time scale " + Time.timeScale);
        Step("play");
        manager.StartGame();
        objectives.InitObjeiveMech();
        EngineHost.Run(1);

        GameObject car = GameObject.FindWithTag("Player");
        Step(car.name + " reaches the checkpoint");
        Scenes.Touch(GameObject.Find("CheckPoint"), car);
        EngineHost.Run(2.5f);
        Step("after the fade, next objective's objects shown: " + Shown(level.All[1]) + "; checkpoint shown: " + Shown(level.All[0]));

        Rigidbody body = car.GetComponent<Rigidbody>();
        // A nonzero speed makes a boost visible. If the pickup calls boost_controller, the
        // velocity is multiplied by boostFactor 1.5, so 20 along z reads 30.
        body.velocity = new Vector3(0, 0, 20);
        GameObject nitro = GameObject.Find("Nitro");
        Step(car.name + " takes the nitro at speed " + body.velocity);
        // The car-tagged grandchild collider is passed here, not the root BoxCollider that the
        // other Touch overload would pick.
        Scenes.Touch(nitro, Scenes.NitroCollider(car));
        Step("speed " + body.velocity + ", nitro shown " + nitro.activeSelf);
        EngineHost.Run(5.1f);
        Step("five seconds later nitro shown " + nitro.activeSelf);

        Scenes.Touch(GameObject.Find("TransformPickup"), car);
        // Looked up again because the pickup may swap vehicles. FindWithTag returns the first
        // active Player-tagged object in creation order.
        GameObject vehicle = GameObject.FindWithTag("Player");
        Material paint = vehicle.GetComponentsInChildren<MeshRenderer>()[0].material;
        Step(car.name + " drives into the transform pickup and becomes " + vehicle.name + " at speed " + vehicle.GetComponent<Rigidbody>().velocity
            + ", render type " + paint.GetTag("RenderType", false) + ", camera follows " + Camera.main.GetComponent<SmoothFollow_racing625>().target.name);
        EngineHost.Run(2.1f);
        Step("two seconds later render type '" + paint.GetTag("RenderType", false) + "', queue " + paint.renderQueue);

        foreach (Transform opponent in Opponents(mission))
        {
            Step("beats " + opponent.name);
            mission.Counter_enemy();
        }
        EngineHost.Run(5.1f);
        Step("five seconds later: success panel shown " + GameDialogs_racing625.instance.successPanel.activeSelf + ", time scale " + Time.timeScale);
        Step("stored progress: Playerselect1 " + PlayerPrefs.GetInt("Playerselect1") + ", UnlockedHorse " + PlayerPrefs.GetInt("UnlockedHorse")
            + ", Tank1 " + PlayerPrefs.GetInt("Tank1") + ", LevelOpen " + PlayerPrefs.GetInt("LevelOpen"));

        Step("next");
        manager.OnTapNext();
        EngineHost.Run(0.1f);
        // Fetched again because a scene load discards every object, so the old reference would
        // point outside the loaded scene.
        mission = Scenes.Find<MissionController_racing624>("MissionController");
        Step("level " + GlobalScripts.CurrLevelIndex + " set up: " + mission.currentobj.name + " at " + mission.currentobj.transform.position
            + ", opponents shown " + Opponents(mission).Length + ", skybox "
            + RenderSettings.skybox.name + ", mission: " + mission.missionstatement.text);
        return 0;
    }
}

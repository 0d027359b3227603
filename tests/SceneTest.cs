using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a freshly loaded scene of the example's builders and empty PlayerPrefs.
/// </summary>
public abstract class SceneTest
{
    protected static void Open(int scene, int level = 0, int horse = 0)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("SelectedHorse", horse);
        GlobalScripts.CurrLevelIndex = level;
        CheckPoint.gameplay = false;
        MainMenu_racing625.mainmenufirst = true;
        Elnovexlocal.Ads_purchase = false;
        Time.timeScale = 1;
        Scenes.Register();
        EngineHost.Load(scene);
        EngineHost.Frame();
    }

    /// <summary>The level, past its play button, as the scene's play button starts it.</summary>
    protected static void Play(int level = 0, int horse = 0)
    {
        Open(Scenes.LevelScene, level, horse);
        EngineHost.Run(0.6f);
        Manager.StartGame();
        Objectives.InitObjeiveMech();
        EngineHost.Frame();
    }

    /// <summary>What the game and the stand-ins print while the action runs.</summary>
    protected static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { action(); } finally { Console.SetOut(console); }
        return output.ToString();
    }

    protected static int Scene { get { return SceneManager.GetActiveScene().buildIndex; } }
    protected static GameObject Player { get { return GameObject.FindWithTag("Player"); } }
    protected static GameManager_racing625 Manager { get { return GameManager_racing625.instance; } }
    protected static GameDialogs_racing625 Dialogs { get { return GameDialogs_racing625.instance; } }
    protected static ObjectiveHandler_racing624 Objectives { get { return ObjectiveHandler_racing624.instance; } }
    protected static MissionController_racing624 Mission { get { return Scenes.Find<MissionController_racing624>("MissionController"); } }
    protected static AudioSource Music { get { return Camera.main.GetComponent<AudioSource>(); } }
}

/*
 * Builds each scene in code when EngineHost loads its build index. Register ties indices 4, 5 and
 * 6 to the menu, selection and level builders. Each builder creates named GameObjects, adds the
 * game's components and fills their public fields as a scene file would. The level builder lays
 * out all ten levels at once: opponents, spawn points, skyboxes and objectives. Most of these
 * start inactive, so only what the game activates can be found by name or tag. Touch and
 * NitroCollider let a caller deliver trigger contacts by hand.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes as the engine would load them: one builder per build index creates the
/// objects, tags, components and inspector fields that the scripts read. Art is blank: plain
/// objects, named materials and clips.
/// </summary>
public static class Scenes
{
    public const int MenuScene = 4, SelectionScene = 5, LevelScene = 6;
    public const int Levels = 10;

    // Opponents in each level's race, one per beaten opponent the level asks for.
    static readonly int[] opponents = { 1, 2, 3, 3, 4, 9, 15, 15, 15, 15 };
    /// <summary>
    /// Order matters. Players are built in this order, so players[0] is Car and players[1] is
    /// Truck, the two the transform pickup receives. The selection list follows the same order: Car
    /// Horse, Truck Horse, Bike Horse.
    /// </summary>
    static readonly string[] vehicles = { "Car", "Truck", "Bike" };

    /// <summary>
    /// Must run before EngineHost.Load of any of these indices, since Load looks the index up and
    /// throws if it is missing. Calling it again only replaces the entries.
    /// </summary>
    public static void Register()
    {
        EngineHost.AddScene(MenuScene, "MainMenu", BuildMainMenu);
        EngineHost.AddScene(SelectionScene, "HorseSelection", BuildHorseSelection);
        EngineHost.AddScene(LevelScene, "Level", BuildLevel);
    }

    /// <summary>The component T on the active object of that name.</summary>
    public static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

    /// <summary>A trigger contact as physics delivers it: the target is told that the collider entered it.</summary>
    public static void Touch(GameObject target, Collider other) { target.SendMessage("OnTriggerEnter", other); }
    /// <summary>
    /// Uses the first Collider on the object itself. For a vehicle that is the root BoxCollider, so
    /// pickups that need the car-tagged collider go through NitroCollider.
    /// </summary>
    public static void Touch(GameObject target, GameObject other) { Touch(target, other.GetComponent<Collider>()); }

    /// <summary>The vehicle's collider tagged car, two levels below its root.</summary>
    public static Collider NitroCollider(GameObject vehicle)
    {
        // Single throws unless exactly one such collider is found. Inactive objects are left out,
        // so the vehicle must be active.
        return vehicle.GetComponentsInChildren<Collider>().Single(c => c.gameObject.CompareTag("car"));
    }

    /// <summary>
    /// The parent is set before activation, and parenting keeps the world position. A behaviour
    /// added later to an inactive object gets Awake only when the object is activated, because
    /// AddComponent skips Awake for inactive objects.
    /// </summary>
    static GameObject Make(string name, bool active = true, Transform parent = null, string tag = "Untagged")
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.parent = parent;
        o.SetActive(active);
        return o;
    }

    static GameObject WithSound(string name)
    {
        GameObject o = Make(name);
        o.AddComponent<AudioSource>();
        return o;
    }

    static void BuildMainMenu()
    {
        // On an active object AddComponent runs any Awake at once, before the fields below are
        // assigned. Start runs in the first frame, after they are set.
        MainMenu_racing625 menu = WithSound("MainMenu").AddComponent<MainMenu_racing625>();
        menu.buttonSound = new AudioClip("button");
        menu.dialogexit = Make("ExitDialog", false);
        menu.play = Make("PlayBtn");
        menu.ContinueBtn = Make("ContinueBtn");
        menu.feedback = Make("FeedBackBtn");
        menu.exitbt = Make("ExitBtn");
        menu.playerobj1 = Make("MenuHorse");
        menu.gamename = Make("GameName").AddComponent<Text>();
        Make("RemoveAdsBtn").AddComponent<AdsRemove_BtnController>();
    }

    static void BuildHorseSelection()
    {
        HorseSelection_racing625 selection = WithSound("HorseSelection").AddComponent<HorseSelection_racing625>();
        selection.buttonSound = new AudioClip("button");
        selection.GOLocationSpot = Make("HorseSpot").transform;
        selection.GOList = vehicles.Select(v => Make(v + " Horse", true, selection.GOLocationSpot)).ToArray();
        selection.loading = Make("Loading", false);
        selection.nextbtn = Make("NextBtn");
        selection.Selectbtn = Make("SelectBtn");
    }

    /// <summary>
    /// A vehicle: tagged Player on its root, a body with its own paint, and two levels below the
    /// root the collider tagged car that pickups look for.
    /// </summary>
    static GameObject Vehicle(string name, Vehicals kind, Transform respawn)
    {
        // The root starts inactive, so FindWithTag("Player") skips all three vehicles. Their
        // behaviours get no Awake until one is activated.
        GameObject root = Make(name, false, null, "Player");
        root.AddComponent<VehicalInfo_racing625>().VehicalType = kind;
        root.AddComponent<Rigidbody>();
        root.AddComponent<BoxCollider>();
        root.AddComponent<AudioSource>();
        root.AddComponent<CarBoostManager_racing625>();
        root.AddComponent<CarController_racing625>().spawnPoint = respawn;
        GameObject body = Make(name + " Body", true, root.transform);
        body.AddComponent<MeshRenderer>().materials = new[] { new Material(name + " Paint") };
        Make(name + " Nitro Collider", true, body.transform, "car").AddComponent<BoxCollider>();
        return root;
    }

    static void BuildLevel()
    {
        GameObject camera = Make("Main Camera", true, null, "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>().Play();
        camera.AddComponent<SmoothFollow_racing625>();

        Transform respawn = Make("Respawn").transform;
        GameObject[] players = new GameObject[vehicles.Length];
        for (int i = 0; i < players.Length; i++)
            players[i] = Vehicle(vehicles[i], vehicles[i] == "Bike" ? Vehicals.Bike : Vehicals.Car, respawn);

        GameDialogs_racing625 dialogs = WithSound("GameDialogs").AddComponent<GameDialogs_racing625>();
        dialogs.successPanel = Make("SuccessPanel", false);
        dialogs.failedPanel = Make("FailedPanel", false);
        dialogs.pausedPanel = Make("PausedPanel", false);
        dialogs.RateUsPanel = Make("RateUsPanel", false);
        dialogs.PlayerPanel = Make("PlayerPanel", false);
        dialogs.TimesUpPanel = Make("TimesUpPanel", false);
        dialogs.GameControls = Make("Controls", false);
        dialogs.PauseBtn = Make("PauseBtn", false);
        dialogs.mobileControls = Make("MobileControls", false);
        dialogs.lvlComplete = new AudioClip("lvlComplete");
        dialogs.lvlFail = new AudioClip("lvlFail");
        dialogs.buttonSound = new AudioClip("button");

        GameManager_racing625 manager = Make("GameManager").AddComponent<GameManager_racing625>();
        manager.PlayButton = Make("PlayButton", false);
        manager.CAdd = Make("AdPanel", false);
        manager.obj1 = Make("SteeringUI");
        // Controls and dialogs.GameControls are the same object, so a change through either shows
        // in both.
        manager.Controls = dialogs.GameControls;

        MissionController_racing624 mission = Make("MissionController").AddComponent<MissionController_racing624>();
        mission.player = players;
        // Each of these arrays has one slot per level, indexed by level number 0 to 9.
        mission.Enemyplayer = new GameObject[Levels];
        mission.playerpos = new Transform[Levels];
        mission.skyboxes = new Material[Levels];
        ObjectiveHandler_racing624 objectives = Make("ObjectiveHandler").AddComponent<ObjectiveHandler_racing624>();
        objectives.toFade = Make("Fade", false).AddComponent<Image>();
        objectives.toFade.color = new Color(0, 0, 0, 0);
        objectives.AllObjectives = new Level[Levels];
        for (int l = 0; l < Levels; l++)
        {
            mission.Enemyplayer[l] = Make("Opponents " + l, false);
            for (int e = 0; e < opponents[l]; e++)
                Make("Opponent " + (e + 1), true, mission.Enemyplayer[l].transform);
            mission.playerpos[l] = Make("Spawn " + l).transform;
            // Level l spawns at (10·l, 0, 0), turned 30·l degrees about y. For example, level 3 is
            // at (30, 0, 0), facing 90°.
            mission.playerpos[l].position = new Vector3(10 * l, 0, 0);
            mission.playerpos[l].eulerAngles = new Vector3(0, 30 * l, 0);
            mission.skyboxes[l] = new Material("Skybox " + l);

            // Reach the checkpoint, then take down two gangsters.
            GameObject checkpoint = Make("CheckPoint", false);
            // All ten checkpoints share the name CheckPoint and start inactive. GameObject.Find
            // therefore returns the first one that has been activated, in creation order.
            checkpoint.AddComponent<BoxCollider>();
            checkpoint.AddComponent<CheckPoint>();
            // Every associated object has DisableOnNext set. Each level gets its own checkpoint
            // and its own pair of gangsters, 20 gangsters in all.
            objectives.AllObjectives[l] = new Level { All = new[] {
                new Objective { type = ObjectiveTypes.Reach, AsociatedObjects = new[] { new AssociatedObject { DisableOnNext = true, AObject = checkpoint } } },
                new Objective { type = ObjectiveTypes.Kill, AsociatedObjects = new[] {
                    new AssociatedObject { DisableOnNext = true, AObject = Make("Gangster 1", false) },
                    new AssociatedObject { DisableOnNext = true, AObject = Make("Gangster 2", false) } } } } };
        }
        mission.missionstatement = Make("MissionText").AddComponent<Text>();
        mission.timetext = Make("TimeText");
        mission.smoothcamera = camera;
        mission.building = Make("Building");
        mission.building.AddComponent<MeshRenderer>().materials = new[] { new Material("Wall"), new Material("Roof") };
        mission.fire = Make("Fire", false);
        mission.firesound = new AudioClip("fire");
        mission.mat = new Material("Burnt Wall");

        Make("Water", true, null, "Fail").AddComponent<BoxCollider>();
        GameObject nitro = Make("Nitro");
        nitro.AddComponent<BoxCollider>();
        nitro.AddComponent<Boost_IconDetector>();
        Make("DarkEffect1");

        GameObject pickup = WithSound("TransformPickup");
        pickup.GetComponent<AudioSource>().enabled = false;
        pickup.AddComponent<BoxCollider>();
        pickup.AddComponent<MeshRenderer>().materials = new[] { new Material("Pickup") };
        TransformOnCollision transform = pickup.AddComponent<TransformOnCollision>();
        // Only Car and Truck are listed; Bike is not among them.
        transform.VehicalMachine = new[] { players[0], players[1] };
        transform.Transform_mat = new[] { new Material("Car Icon"), new Material("Truck Icon") };

        InGameCameraHandling views = Make("CameraHandling").AddComponent<InGameCameraHandling>();
        views.MainCam = Make("RCC Camera").AddComponent<RCC_Camera>();
        views.TouchImg = Make("TouchImage");
        views.TouchImg.AddComponent<Image>().enabled = false;
        views.TouchImg.AddComponent<Animator>().enabled = false;
    }
}

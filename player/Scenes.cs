/*
 * Builds every scene out of plain objects and registers the builders with Engine.Scenes under
 * their build index, so that Engine.Load (and Application.LoadLevel through it) can run them. Each
 * builder makes its objects with Build and fills the game scripts' fields by their exact field
 * names. A GameObject, or an array of them, given for a component-typed field is replaced by that
 * object's component. Engine.Load calls Awake only after the whole builder has returned, so the
 * order of the objects and fields inside a builder does not matter to Awake. A misspelled field
 * name makes Build.Set throw.
 */
using IAPC.Android.Util;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.Vehicles.Car;
using static Build;

/// <summary>
/// The scenes by the build index that the scripts load (0 menu, 1 garage, 2 levels, 3 game,
/// 11 tutorial), as their scene files would hold them. Art and sound are named blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Only indices 0, 1, 2, 3 and 11 exist, so Engine.Load prints that any other index is not in
    /// the build. Assigning through the indexer replaces earlier entries, so a second call changes
    /// nothing.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes[0] = Menu;
        Engine.Scenes[1] = Garage;
        Engine.Scenes[2] = Levels;
        Engine.Scenes[3] = Game;
        Engine.Scenes[11] = Tutorial;
    }

    /// <summary>
    /// The camera targets and arrow places of the 4 cars that UIManager.Start steers:
    /// TargetOutCar, TargetInCar, Arrow, PosArrow1, PosArrow2, each under its car if there are cars.
    /// </summary>
    private static GameObject[][] Rig(GameObject[] cars)
    {
        // The two tables run in the same order: TargetOutCar gets z -8, TargetInCar 1, Arrow 0,
        // PosArrow1 4 and PosArrow2 2. Each object's world position is set before it is parented.
        string[] names = { "TargetOutCar", "TargetInCar", "Arrow", "PosArrow1", "PosArrow2" };
        float[] z = { -8, 1, 0, 4, 2 };
        // Indexed first by role, then by car: rig[2][3] is car 3's Arrow. UI hands rig[0] to
        // rig[4] to the fields of the same names, and Game gives car i its own rig[2][i].
        GameObject[][] rig = new GameObject[5][];
        for (int k = 0; k < 5; k++)
        {
            rig[k] = new GameObject[4];
            // Menu, Garage and Levels pass null, so the 20 objects sit at the root. They are still
            // built because UI fills these UIManager fields in every scene.
            for (int i = 0; i < 4; i++)
                rig[k][i] = Obj(names[k] + i, cars == null ? null : cars[i], z: z[k]);
        }
        return rig;
    }

    /// <summary>The UIManager that every scene holds, with its sounds, main camera and rig, and more fields.</summary>
    private static GameObject UI(GameObject camera, GameObject[][] rig, params object[] more)
    {
        // Each rig row is a GameObject[]. Build.Reference turns it into an array of the field's
        // element type, so a component-typed field gets that component of each object.
        UIManager ui = Add<UIManager>(Obj("UIManager"),
            "bgSound", new AudioClip("bgSound"),
            "buttonClickSound", new AudioClip("buttonClickSound"),
            "maincamera", camera,
            "TargetOutCar", rig[0], "TargetInCar", rig[1], "Arrow", rig[2], "PosArrow1", rig[3], "PosArrow2", rig[4]);
        // The extra pairs are set after the shared ones, so a name repeated in more overrides the
        // shared value.
        for (int i = 0; i < more.Length; i += 2)
            Set(ui, (string)more[i], more[i + 1]);
        return ui.gameObject;
    }

    private static GameObject Camera()
    {
        GameObject camera = Obj("maincamera");
        // The camera carries AutoCam, so a field of that type can be filled from this object.
        camera.AddComponent<AutoCam>();
        return camera;
    }

    private static void Menu()
    {
        // The menu has only the shared UIManager and a Volume image with two sprites, volume0 and
        // volume1.
        UI(Camera(), Rig(null));
        Add<Volume>(Image("Volume"), "volume", Sprites("volume", 2));
    }

    private static void Garage()
    {
        UI(Camera(), Rig(null));
        // One Text object is passed as txtMoney to UISelectCar and CarUpgrade and as money to
        // ChooseCar, so all three write to the same label.
        GameObject money = Text("txtMoney");

        Add<UISelectCar>(Obj("UISelectCar"),
            "Car1", Image("Car1"), "Car2", Image("Car2"), "Car3", Image("Car3"), "Car4", Image("Car4"),
            "carImageBig", Sprites("carBig", 4), "carImageSmall", Sprites("carSmall", 4),
            "txtMoney", money, "txtPrice", Text("txtPrice"),
            "txtNameCar1", Text("txtNameCar1"), "txtNameCar2", Text("txtNameCar2"),
            "txtNameCar3", Text("txtNameCar3"), "txtNameCar4", Text("txtNameCar4"),
            "clock", Images("clock", 4),
            "dialogBuyCar", Image("dialogBuyCar", null, false),
            "dialogInformation", Image("dialogInformation", null, false),
            "dialogInformation2", Image("dialogInformation2", null, false));

        // Tagging this car Player lets the hit and trigger commands find it in the garage. Its
        // four wheel collider objects are direct children of the car.
        GameObject car = Obj("Ambulance", tag: "Player");
        // With returns the objects after adding a WheelCollider to each, and Set turns them into
        // the WheelCollider[] field.
        Add<SAICSmartAICar>(car, "wheelColliders", With<WheelCollider>(Objs("wheelColliders", 4, car)));
        Add<CarInformation>(Obj("CarInformation"),
            "m_GearBox", Image("m_GearBox"), "m_Suspention", Image("m_Suspention"),
            "m_AntiRoll", Image("m_AntiRoll"), "m_RideHeight", Image("m_RideHeight"),
            "unlockCar", Image("unlockCar"), "m_CarSprice", Text("m_CarSprice"), "m_CarName", Text("m_CarName"));

        // The carousel: slot 1 rests on the left anchor, 2 in the middle, 3 on the right; the
        // middle image sits under parentLeft, where btnCenter reads it.
        GameObject left = Obj("left", x: -200), mid = Obj("mid"), right = Obj("right", x: 200);
        // The chained assignment gives both side anchors the same 0.7 scale, while mid keeps the
        // default scale.
        left.transform.localScale = right.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        GameObject parentLeft = Obj("parentLeft"), parentMid = Obj("parentMid"), parentRight = Obj("parentRight");
        GameObject[] anchor = { left, mid, right };
        // The order differs from anchor. Tracing the loop: image0 sits at the left anchor (x -200)
        // under parentMid with currentImage 1; image1 at mid under parentLeft with currentImage 2;
        // image2 at the right anchor (x 200) under parentRight with currentImage 3.
        GameObject[] parent = { parentMid, parentLeft, parentRight };
        GameObject[] image = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            image[i] = Image("image" + i, parent[i]);
            // The position and scale are copied after parenting, so each image starts exactly at
            // its anchor.
            image[i].transform.position = anchor[i].transform.position;
            image[i].transform.localScale = anchor[i].transform.localScale;
            // currentImage runs 1 to 3 while currentCar runs 0 to 2, and keyClock is true only for
            // the third image. Each image gets its own clockImage child.
            Add<CurrentImage>(image[i], "currentImage", i + 1, "currentCar", i, "keyClock", i == 2,
                "mid", mid, "left", left, "right", right,
                "parentLeft", parentLeft, "parentMid", parentMid, "parentRight", parentRight,
                "clockImage", Image("clockImage", image[i]));
        }
        // InApp sits on its own object, and ChooseCar's inApp field is filled from that object.
        GameObject inApp = Obj("inApp");
        inApp.AddComponent<InApp>();
        // The three carousel images go in as one GameObject[], converted to the element type of
        // ChooseCar's image field.
        Add<ChooseCar>(Obj("ChooseCar"), "mid", mid, "left", left, "right", right, "image", image,
            "parentLeft", parentLeft, "parentMid", parentMid, "parentRight", parentRight,
            "dialogBuycar", Image("dialogBuycar", null, false),
            "dialoginformation", Image("dialoginformation", null, false),
            "money", money, "inApp", inApp);

        Add<CarUpgrade>(Obj("CarUpgrade"),
            "txtCurrentEngine", Text("txtCurrentEngine"), "txtCurrentSteer", Text("txtCurrentSteer"),
            "txtCurrentBrake", Text("txtCurrentBrake"),
            "dialogEngine", Image("dialogEngine", null, false), "dialogSteer", Image("dialogSteer", null, false),
            "dialogBrake", Image("dialogBrake", null, false), "DialogInformation", Image("DialogInformation", null, false),
            "txtMoney", money);
    }

    private static void Levels()
    {
        UI(Camera(), Rig(null));
        // The 10 big and 10 small level pictures start inactive.
        Add<UISelectLevel>(Obj("UISelectLevel"),
            "levelBig", Image("levelBig"), "levelSmall1", Image("levelSmall1"), "levelSmall2", Image("levelSmall2"),
            "imageBig", Images("imageBig", 10, false), "imageSmall", Images("imageSmall", 10, false),
            "textLevelBig", Text("textLevelBig"), "textLevelSmall1", Text("textLevelSmall1"),
            "textLevelSmall2", Text("textLevelSmall2"),
            "clockBig", Image("clockBig"), "ClockSmall1", Image("ClockSmall1"), "ClockSmall2", Image("ClockSmall2"),
            "DialogInformation", Image("DialogInformation", null, false));
        // n starts at 1, so the buttons are Level1 to Level10. Each button holds a Level and a
        // currentLevel with the same number, plus its own lockObj and clock children.
        for (int n = 1; n <= 10; n++)
        {
            GameObject button = Image("Level" + n);
            Add<Level>(button, "level", n, "lockObj", Image("lockObj", button));
            Add<currentLevel>(button, "m_currentLevel", n, "clock", Image("clock", button));
        }
    }

    private static void Game()
    {
        // Four camera scripts share this one object. UI passes the same camera for
        // m_CameraController, m_CameraFollowRobber, m_AutoCam and m_ProtectCameraFromWallClip, and
        // each field resolves to a different component of it.
        GameObject camera = Camera();
        camera.AddComponent<CameraController>();
        camera.AddComponent<ProtectCameraFromWallClip>();
        camera.AddComponent<CameraFollowRobber>();
        // The CCTV camera object starts inactive.
        GameObject ccTV = Obj("ccTV", active: false);
        ccTV.AddComponent<LookatTarget>();
        GameObject ads = Obj("ADSChartboost");
        ads.AddComponent<ChartboostExample>();
        GameObject googleAds = Obj("GoogleADS");
        googleAds.AddComponent<GoogleMobileAdsDemoScript>();

        // Each level: its root, the car's start, the CCTV place, the victim and the victim zone.
        GameObject[] level = new GameObject[20], start = new GameObject[20], cctv = new GameObject[20];
        // Each of these arrays holds 20 slots, one per mission.
        GameObject[] victim = new GameObject[20], zone = new GameObject[20];
        for (int i = 0; i < 20; i++)
        {
            // Levels start inactive and lie 1000 apart along z. For i = 3 the root and StartCar3
            // are at z 3000, posctv3 at x 20, z 3000, and Victims3 (x 5) and Target3 at z 3100.
            level[i] = Obj("Level" + i, active: false, z: 1000 * i);
            start[i] = Obj("StartCar" + i, level[i], z: 1000 * i);
            cctv[i] = Obj("posctv" + i, level[i], x: 20, z: 1000 * i);
            victim[i] = Obj("Victims" + i, level[i], x: 5, z: 1000 * i + 100);
            zone[i] = Obj("Target" + i, level[i], tag: "CheckVictim", z: 1000 * i + 100);
            // The Collider lets the trigger command pass it to OnTriggerEnter when the tag given
            // is CheckVictim.
            zone[i].AddComponent<Collider>();
        }
        // Finish and road carry Colliders for the same reason, reached by trigger with the tags
        // finish and road.
        GameObject finish = Obj("Finish", tag: "finish", x: 100);
        finish.AddComponent<Collider>();
        GameObject road = Obj("road", tag: "road", x: -10);
        road.AddComponent<Collider>();

        // The four cars, Vehical0 to Vehical3, start inactive. Their rig objects are built as
        // their children.
        GameObject[] car = Objs("Vehical", 4, null, false);
        GameObject[][] rig = Rig(car);
        GameObject information = Image("informationMission");
        GameObject dialogComplete = Image("dialogComplete", null, false);
        GameObject dialogFailed = Image("dialogFailed", null, false);
        GameObject pause = Image("btnPause");
        Sprite[] pausegame = Sprites("pausegame", 2);
        // The pause button starts showing pausegame0, the first of the two sprites also handed to
        // UIManager.
        pause.GetComponent<Image>().sprite = pausegame[0];
        // UI returns the UIManager's GameObject, which HelpVictims and GameManager then receive as
        // ui fields.
        GameObject ui = UI(camera, rig,
            "missionSoundFailed", new AudioClip("missionSoundFailed"),
            "missionSoundCompleted", new AudioClip("missionSoundCompleted"),
            "m_Time", Text("m_Time"), "m_Failed", Image("m_Failed", null, false),
            "t_MoneyText", Text("t_MoneyText"), "t_StarText", Text("t_StarText"), "lap", Text("lap"),
            "t_MissionInfo", Text("t_MissionInfo", information), "t_CurrentMission", Text("t_CurrentMission"),
            "m_CameraController", camera, "m_CameraFollowRobber", camera, "m_AutoCam", camera,
            "m_ProtectCameraFromWallClip", camera,
            "dialogFailed", dialogFailed, "dialogTutorial", Image("dialogTutorial", null, false),
            "panelPause", Image("panelPause", null, false), "pausegame", pausegame, "btnPause", pause,
            "GoogleADS", googleAds);
        GameObject redCross = Image("RedCross", null, false);
        GameObject redCrossProcess = Image("RedCrossProcess", redCross);
        // The red-cross progress bar starts empty. Image clamps fillAmount to the range 0 to 1.
        redCrossProcess.GetComponent<Image>().fillAmount = 0;

        for (int i = 0; i < 4; i++)
        {
            // All four cars are tagged Player, but they are inactive, so the commands that look
            // for an active Player car find none until one is switched on.
            car[i].tag = "Player";
            car[i].AddComponent<Rigidbody>();
            car[i].AddComponent<CarController>();
            car[i].AddComponent<CarUserControl>();
            car[i].AddComponent<Nitro>();
            GameObject wheels = Obj("wheel_Collider", car[i]);
            // Here the wheel colliders hang under a wheel_Collider child, not directly under the
            // car as in the garage.
            Add<SAICSmartAICar>(car[i], "wheelColliders", With<WheelCollider>(Objs("wheelColliders", 4, wheels)));
            // Victims and Target hold all 20 levels' objects for every car, while Arrow is this
            // car's own arrow.
            Add<HelpVictims>(car[i], "m_UImanager", ui, "RedCross", redCross, "RedCrossProcess", redCrossProcess,
                "Victims", victim, "Arrow", rig[2][i], "Target", zone, "Finish", finish);
            GameObject meshes = Obj("Whell_Mesh", car[i]);
            GameObject[] meshWheel = With<MeshCollider>(Objs("MeshWheel", 4, meshes));
            // The mesh wheel colliders start disabled.
            foreach (GameObject w in meshWheel)
                w.GetComponent<MeshCollider>().enabled = false;
            Add<EventFailed>(car[i], "car", car[i], "wheel_Collider", wheels, "particalFire", Obj("particalFire", car[i], false),
                "Whell_Mesh", meshes, "MeshWheel", meshWheel);

            // The siren.
            GameObject halo = Obj("ChangeHalo", car[i]);
            // The two halo objects sit at x -1 and x 1 under the siren object.
            Add<ChangeHalo>(halo, "halo", new[] { Obj("halo0", halo, x: -1), Obj("halo1", halo, x: 1) });
            GameObject light = Obj("ChangeLight", car[i]);
            // The renderer gets one material, so the stub's material getter, which reads
            // materials[0], has something to return.
            light.AddComponent<Renderer>().materials = new[] { new Material("light") };
            // ChangeLight gets two materials, red and blue.
            Add<ChangeLight>(light, "matLight", new[] {
                new Material("lightRed") { color = new Color(1, 0, 0) },
                new Material("lightBlue") { color = new Color(0, 0, 1) } });
        }
        // ChangeCamera receives the outside and inside targets of all four cars.
        Add<ChangeCamera>(camera, "targetOutCar", rig[0], "targetInCar", rig[1]);

        GameObject gear = Image("Gear");
        // The Gear object is its own m_GearBox.
        Add<Gear>(gear, "gearSprite", Sprites("gear", 2), "m_GearBox", gear);

        // GameManager gets the 20-entry level, start, CCTV and the 4 cars. dialogFailed is the
        // same object UIManager received.
        Add<GameManager>(Obj("GameManager"),
            "informationMission", information, "t_TimeStartRace", Text("t_TimeStartRace"),
            "Level", level, "StartCar", start, "posctv", cctv, "Vehical", car,
            "dialogComplete", dialogComplete, "dialogFailed", dialogFailed,
            "txtmoneybonus", Text("txtmoneybonus", dialogComplete),
            "ui_manager", ui, "iconFailed", Image("iconFailed", null, false),
            "mainCam", camera, "ccTV", ccTV, "ADSChartboost", ads);
    }

    private static void Tutorial()
    {
        // The tutorial alone has no UIManager. Its four animator images start inactive.
        Add<HowToPlay>(Obj("HowToPlay"), "t_Instruction", Text("t_Instruction"),
            "animator", With<Animator>(Images("animator", 4, false)));
    }
}

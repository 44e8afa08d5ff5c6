/*
 * Plays scripted sessions of the game through the base class's Run commands ("press" an object's
 * button, "wait" seconds, "trigger" a named area, "hit") and checks what follows in active
 * objects, texts, images, saved PlayerPrefs and the Output log. xUnit builds a new GameTests for
 * each test, so ToGame in the constructor runs before every one. Car and Speed read the position
 * and speed of the player's car Vehical0.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

public class GameTests : Play
{
    public GameTests()
    {
        ToGame();
    }

    private static Vector3 Car()
    {
        return Obj("Vehical0").transform.position;
    }

    private static float Speed()
    {
        return Obj("Vehical0").GetComponent<CarUserControl>().GetCurrentSpeed();
    }

    [Fact]
    public void Mission_starts_with_the_chosen_car_at_the_chosen_level()
    {
        // Level1's button starts the mission at Level0, labelled "Level 1", with the chosen
        // Vehical1 placed on StartCar0 and Vehical0 hidden.
        Run("press UIManager btnMainMenu", "press ChooseCar btnCenter", "press Level1 btnClick");
        Assert.True(Active("Vehical1"));
        Assert.False(Active("Vehical0"));
        Assert.True(Active("Level0"));
        Assert.Equal(Obj("StartCar0").transform.position, Obj("Vehical1").transform.position);
        Assert.Equal("Level 1", Text("t_CurrentMission"));
        Assert.Equal(new Mission().mision[0], Text("t_MissionInfo"));
        Assert.Equal("3", Text("t_TimeStartRace"));
        // The countdown starts from "3"; 3.1 s after it begins it is hidden and the clock reads
        // 57.
        Run("press GameManager StartGame", "press UIManager M_Start_Count_Time");
        Assert.True(Active("dialogTutorial"));
        Assert.False(Active("informationMission"));
        Run("wait 3.1");
        Assert.False(Active("t_TimeStartRace"));
        Assert.Equal("57", Text("m_Time"));
        // Closing the tutorial and playing again must keep it closed and leave the Tutorial pref
        // at 0.
        Run("press UIManager btnCloseTutorial", "press UIManager btnPlayAgain", "press UIManager M_Start_Count_Time");
        Assert.False(Active("dialogTutorial"));
        Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));
        NoException();
    }

    [Fact]
    public void Car_drives_steers_brakes_reverses_and_boosts_once_started()
    {
        // Controls pressed before StartMission must leave the car at rest.
        Run("press UIManager TurnLeft", "press UIManager DownThrottle", "wait 1");
        Assert.Equal(0, Speed());
        StartMission();
        // One second of throttle turning right, then one going straight, must carry the car more
        // than 5 units forward and more than 0.5 to the right.
        Run("press UIManager Throttle", "press UIManager TurnRight", "wait 1", "press UIManager ReturnLeftRight", "wait 1");
        Assert.True(Car().z > 5);
        Assert.True(Car().x > 0.5f);
        Run("press UIManager UnThrottle", "press UIManager Brake", "wait 1");
        Assert.Equal(0, Speed());
        Vector3 stopped = Car();
        // After ChangeGear the gear image shows gear1 and throttle drives the car more than 1 unit
        // back from where the brake stopped it.
        Run("press UIManager UnBrake", "press Gear ChangeGear", "press UIManager Throttle", "wait 1");
        Assert.Equal("gear1", Image("Gear").sprite.name);
        Assert.True(Car().z < stopped.z - 1);
        // The speed after 6 s of UpThrottle is the baseline; one second of nitro must add more
        // than 5 to it and pass 20, the default m_Topspeed of the stub CarController.
        Run("press UIManager UnThrottle", "press UIManager UpThrottle", "wait 6");
        float top = Speed();
        Run("press UIManager Nitro", "wait 1");
        Assert.True(Speed() > top + 5);
        Assert.True(Speed() > 20);
        Run("press UIManager UnNitro");
        NoException();
    }

    [Fact]
    public void Rescue_fills_the_cross_at_the_victim_then_wins_at_the_finish()
    {
        StartMission();
        Run("wait 0.1");
        // After 0.1 s the arrow must point at Target0 to within about 8 degrees, since a cosine
        // above 0.99 means an angle under 8.1 degrees.
        Vector3 arrow = Obj("Arrow0").transform.forward;
        Vector3 toVictim = Obj("Target0").transform.position - Obj("Arrow0").transform.position;
        Assert.True(Vector3.Dot(arrow, toVictim / toVictim.magnitude) > 0.99f);
        // Spending 0.5 in the CheckVictim trigger leaves the cross between 0.4 and 0.6 full; 0.6
        // more (1.1 in all) ends the rescue and hides Victims0, which is why the other tests use
        // 1.2.
        Run("trigger CheckVictim 0.5");
        Assert.True(Active("RedCross"));
        Assert.InRange(Image("RedCrossProcess").fillAmount, 0.4f, 0.6f);
        Run("trigger CheckVictim 0.6");
        Assert.False(Active("RedCross"));
        Assert.False(Active("Victims0"));
        Run("wait 0.1");
        Vector3 toFinish = Obj("Finish").transform.position - Obj("Arrow0").transform.position;
        Assert.True(Vector3.Dot(Obj("Arrow0").transform.forward, toFinish / toFinish.magnitude) > 0.99f);
        Run("trigger finish 1.2", "wait 2.1");
        Assert.True(Active("dialogComplete"));
    }

    [Fact]
    public void Red_cross_fills_only_while_stopped()
    {
        StartMission();
        // With the throttle on, the cross stays empty and the victim stays, so reaching the finish
        // wins nothing.
        Run("press UIManager Throttle", "wait 1", "trigger CheckVictim 1.2");
        Assert.False(Active("RedCross"));
        Assert.Equal(0, Image("RedCrossProcess").fillAmount);
        Assert.True(Active("Victims0"));
        Run("trigger finish 1.2", "wait 2.1");
        Assert.False(Active("dialogComplete"));
    }

    [Fact]
    public void Won_mission_shows_the_bonus_and_pays_the_next_level()
    {
        StartMission();
        Run("trigger CheckVictim 1.2", "trigger finish 1.2");
        // The sound and the ad caching come at once on finishing, but the complete dialog appears
        // only after 2.1 s.
        Assert.Contains("sound: missionSoundCompleted", Output);
        Assert.Contains("ad: interstitial cached", Output);
        Assert.False(Active("dialogComplete"));
        Run("wait 2.1");
        Assert.True(Active("dialogComplete"));
        Assert.Equal("500", Text("txtmoneybonus"));
        Assert.True(Active("ccTV"));
        Assert.False(Active("maincamera"));
        Assert.Contains("ad: interstitial shown", Output);
        // Next level saves 2 under both currentLevel and Level, shows 1000 money and loads scene 3
        // with Level1 active.
        Run("press UIManager btnNextLevel");
        Assert.Equal(2, PlayerPrefs.GetInt("currentLevel"));
        Assert.Equal(2, PlayerPrefs.GetInt("Level"));
        Assert.Equal("1000", Text("t_MoneyText"));
        Assert.True(Active("Level1"));
        Assert.Equal(3, Application.loadedLevel);
        NoException();
    }

    [Fact]
    public void Third_collision_fails_the_mission()
    {
        StartMission();
        // Two hits are survived; the third shows iconFailed, and dialogFailed follows 2 s later.
        Run("hit", "hit", "wait 0.1");
        Assert.False(Active("iconFailed"));
        Run("hit", "wait 0.1");
        Assert.True(Active("iconFailed"));
        Assert.Contains("sound: missionSoundFailed", Output);
        Run("wait 2");
        Assert.True(Active("dialogFailed"));
        Assert.Contains("ad: interstitial shown", Output);
        // Play again must load exactly one scene, back to scene 3, and the main menu button goes
        // to scene 1.
        int loads = Engine.Loads;
        Run("press UIManager btnPlayAgain");
        Assert.Equal(loads + 1, Engine.Loads);
        Assert.Equal(3, Application.loadedLevel);
        Run("press UIManager btnMainMenu");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void Mission_fails_when_its_time_runs_out()
    {
        StartMission();
        // 58.5 s is not yet a failure, but 60 s in all is: the clock shows 0 and the mission
        // fails.
        Run("wait 58.5");
        Assert.False(Active("iconFailed"));
        Run("wait 1.5");
        Assert.Equal("0", Text("m_Time"));
        Assert.True(Active("iconFailed"));
        Run("wait 2");
        Assert.True(Active("dialogFailed"));
    }

    [Fact]
    public void Road_edge_crash_sets_the_car_on_fire_and_drops_its_wheels()
    {
        StartMission();
        // The road trigger must stop the car for good: both controllers are disabled, the wheels
        // leave their parents and gain a Rigidbody and an enabled collider, and later throttle
        // leaves the speed at 0.
        Run("trigger road");
        Assert.True(Active("particalFire"));
        Assert.False(Obj("Vehical0").GetComponent<CarController>().enabled);
        Assert.False(Obj("Vehical0").GetComponent<CarUserControl>().enabled);
        Assert.Equal(0, Obj("Whell_Mesh").transform.childCount);
        Assert.Equal(0, Obj("wheel_Collider").transform.childCount);
        Assert.NotNull(Obj("MeshWheel0").GetComponent<Rigidbody>());
        Assert.True(Obj("MeshWheel0").GetComponent<MeshCollider>().enabled);
        Run("press UIManager Throttle", "wait 1");
        Assert.Equal(0, Speed());
    }

    [Fact]
    public void Pause_stops_time_and_camera_button_switches_the_view()
    {
        StartMission();
        // While paused for 2 s, the clock stays at 60 and timeScale at 0; after resuming, 2 s take
        // it to 58.
        Run("press UIManager Pause", "wait 2");
        Assert.True(Active("panelPause"));
        Assert.Equal("pausegame1", Image("btnPause").sprite.name);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("60", Text("m_Time"));
        Assert.Contains("ad: banner shown", Output);
        Run("press UIManager Pause", "wait 2");
        Assert.False(Active("panelPause"));
        Assert.Equal("58", Text("m_Time"));
        Assert.Equal(Obj("PosArrow10").transform.position, Obj("Arrow0").transform.position);
        // Each camera press swaps the arrow between PosArrow10 and PosArrow20, and in the second
        // view the main camera sits at TargetInCar0.
        Run("press UIManager btnChangeCamera");
        Assert.Equal(Obj("PosArrow20").transform.position, Obj("Arrow0").transform.position);
        Assert.Equal(Obj("TargetInCar0").transform.position, Obj("maincamera").transform.position);
        Run("press UIManager btnChangeCamera");
        Assert.Equal(Obj("PosArrow10").transform.position, Obj("Arrow0").transform.position);
    }

    [Fact]
    public void Siren_flashes_click_sounds_go_and_the_camera_reads_the_car()
    {
        // Without StartMission the siren already runs: halo1 takes halo0's place after 0.2 s and
        // halo0 is back after 0.4 s, while the light's red and then blue channel is 1.
        Vector3 halo = Obj("halo0").transform.position;
        Renderer light = Obj("ChangeLight").GetComponent<Renderer>();
        Run("wait 0.2");
        Assert.Equal(halo, Obj("halo1").transform.position);
        Assert.Equal(1, light.materials[0].color.r);
        Run("wait 0.2");
        Assert.Equal(halo, Obj("halo0").transform.position);
        Assert.Equal(1, light.materials[0].color.b);
        // The click-sound object carries the stub GameObject's default name and must be gone 1 s
        // later.
        Run("press UIManager ButtonClickSound");
        Assert.True(Active("New Game Object"));
        Run("wait 1");
        Assert.Null(GameObject.Find("New Game Object"));
        Assert.Contains("sound: buttonClickSound", Output);
        // currentCar is private, so it is read by reflection; the boxed value equals 0 only if the
        // field is an int holding 0.
        object car = typeof(ChangeCamera).GetField("currentCar", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .GetValue(Obj("maincamera").GetComponent<ChangeCamera>());
        Assert.Equal(0, car);
    }
}

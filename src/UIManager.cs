/*
 * Drives the menu and the race HUD. Each frame it copies the saved mission text, level, money and
 * stars into whichever labels are set, counts the mission timer down once M_Start is set, and
 * raises keyFailed for callers of getKeyFailed. Awake picks the mission and its time limit from
 * the 1-based "currentLevel", and Start fills in missing prefs and aims the camera at the selected
 * car. The button handlers load scenes by build index, cycle "currentCar" through 0 to 3, pay
 * mission money, unlock the next "Level", and pass touch input to the Player-tagged car's
 * CarUserControl and Nitro.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Car;
using UnityStandardAssets.Cameras;

public class UIManager : MonoBehaviour
{
    private Mission missionData;

    public CarUserControl m_CarUserControl;
    public Nitro m_nitro;

    [SerializeField]
    private AudioClip buttonClickSound;

    [SerializeField]
    private AudioClip missionSoundFailed;

    [SerializeField]
    private AudioClip missionSoundCompleted;

    [SerializeField]
    private Text m_Time;

    /// <summary>
    /// Seconds left. Awake replaces the Inspector value with the mission's limit only when
    /// currentMission is between 0 and 19.
    /// </summary>
    [SerializeField]
    private float m_TimeCount = 0;

    private GameObject audioSource;

    [SerializeField]
    private AudioClip bgSound;
    //Confirm Failed and Completed
    [SerializeField]
    private GameObject m_Failed;

    [SerializeField]
    private GameObject m_Completed;

    //Current Money
    [SerializeField]
    private Text t_MoneyText;

    //Current Star
    [SerializeField]
    private Text t_StarText;
    [SerializeField]
    private Text lap;
    //Mission Info
    [SerializeField]
    private Text t_MissionInfo;
    //Current Mission
    [SerializeField]
    private Text t_CurrentMission;

    //Camera Controller
    [SerializeField]
    private CameraController m_CameraController;
    //Camera Follow
    [SerializeField]
    private CameraFollowRobber m_CameraFollowRobber;
    //Auto Camera
    [SerializeField]
    private AutoCam m_AutoCam;
    //Protect Camere From Wall Clip
    [SerializeField]
    private ProtectCameraFromWallClip m_ProtectCameraFromWallClip;

    [SerializeField]
    private GameObject dialogFailed;

    [SerializeField]
    private GameObject dialogTutorial;
    //Panel Pause
    [SerializeField]
    private GameObject panelPause;

    [SerializeField]
    private Sprite[] pausegame;

    [SerializeField]
    private GameObject btnPause;

    [SerializeField]
    private GameObject GoogleADS;
    private EventFailed eventFailed;

    [SerializeField]
    private Transform[] TargetInCar;
    [SerializeField]
    private Transform[] TargetOutCar;

    [SerializeField]
    private AutoCam autocamera;

    [SerializeField]
    private GameObject maincamera;

    [SerializeField]
    private GameObject[] Arrow;

    [SerializeField]
    private GameObject[] PosArrow1;

    [SerializeField]
    private GameObject[] PosArrow2;

    private int cameraView;

    private int currentCar;

    private int currentMission;

    private float distance;

    /// <summary>
    /// Set by M_Start_Count_Time. Until then the timer does not run and the steering and gear
    /// buttons do nothing, while throttle, brake and nitro still pass through.
    /// </summary>
    private bool M_Start = false;

    private bool m_LevelFailed;

    /// <summary>
    /// Update latches this to true when the level fails or time runs out, and only Awake clears it.
    /// </summary>
    private bool keyFailed = false;

    private int pauseState = 0;

    public void Start()
    {

        m_LevelFailed = false;
        autocamera = maincamera.GetComponent<AutoCam>();

        if (!PlayerPrefs.HasKey("money"))
        {
            PlayerPrefs.SetInt("money", 0);
        }
        if (!PlayerPrefs.HasKey("levelMoney"))
        {
            PlayerPrefs.SetInt("levelMoney", 0);
        }
        if (!PlayerPrefs.HasKey("star"))
        {
            PlayerPrefs.SetInt("star", 0);
        }

        if (!PlayerPrefs.HasKey("Tutorial"))
        {
            PlayerPrefs.SetInt("Tutorial", 1);
        }
        // Copies currentCar; this index picks the camera targets and arrows in
        // btnChangeCamera.
        currentCar = PlayerPrefs.GetInt("currentCar");
        // The first call uses cameraView 0, so the scene opens on the outside-car view.
        btnChangeCamera();

    }

    void Awake()
    {
        Screen.SetResolution(1280, 720, true);
        missionData = new Mission();

        // In scenes with a build index above 3, the persistent menu music is destroyed after one
        // second. Other scenes create it once, looping and kept across scene loads, so moving
        // between menus does not restart it.
        if (Application.loadedLevel > 3)
        {
            if (GameObject.Find("bgSound"))
            {
                Destroy(GameObject.Find("bgSound"), 1);
            }
        }
        else if (!GameObject.Find("bgSound") && bgSound)
        {
            GameObject g = new GameObject("bgSound");
            DontDestroyOnLoad(g);
            g.AddComponent<AudioSource>().clip = bgSound;
            g.GetComponent<AudioSource>().Play();
            g.GetComponent<AudioSource>().loop = true;
        }

        // currentLevel is 1-based, so level 5 gives mission index 4 for the time and money tables.
        currentMission = PlayerPrefs.GetInt("currentLevel") - 1;
        Debug.Log(currentMission);
        if (currentMission >= 0 && currentMission <= 19)
            m_TimeCount = missionData.timeMission[currentMission];

        keyFailed = false;
    }
    void Update()
    {
        // The lookup repeats every frame while no CarUserControl is held, so a car tagged Player
        // that appears later is still picked up.
        if (!m_CarUserControl)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if (player)
            {
                m_CarUserControl = player.GetComponent<CarUserControl>();
                m_nitro = player.GetComponent<Nitro>();
            }
        }

        if (PlayerPrefs.GetInt("currentLevel") > 0)
        {
            if (t_MissionInfo)
            {
                // A currentLevel above 0 is used as a 1-based index into the mission texts; 0 and
                // -1, as in StartGame, mean no level is chosen.
                t_MissionInfo.text = missionData.mision[PlayerPrefs.GetInt("currentLevel") - 1];
            }
        }
        else if (PlayerPrefs.GetInt("currentLevel") <= 0)
        {
            if (t_MissionInfo)
            {
                t_MissionInfo.text = missionData.defaultString;
            }
        }

        if (t_CurrentMission)
        {
            t_CurrentMission.text = "Level " + PlayerPrefs.GetInt("currentLevel");
        }

        if (t_MoneyText)
        {
            t_MoneyText.text = PlayerPrefs.GetInt("Money").ToString();
        }
        if (t_StarText)
        {
            t_StarText.text = PlayerPrefs.GetInt("star").ToString();
        }


        if (M_Start && m_TimeCount > 0 && m_Time)
        {
            m_TimeCount -= Time.deltaTime;
            // Between 0.5 and 1 the count is snapped to 0, so the label, which rounds with f0,
            // ends on 0 instead of showing 1. For example 1.02 minus a 0.03 frame gives 0.99,
            // which becomes 0.
            if (m_TimeCount > 0.5f && m_TimeCount < 1f)
                m_TimeCount = 0;
            m_Time.text = m_TimeCount.ToString("f0");
        }




        if (m_Failed)
        {
            // This triggers only while the m_Failed panel is hidden, either from a failure flag
            // set by SetGameStatusFailed or from a timer at or below zero.
            if ((m_LevelFailed && !m_Failed.activeSelf) || (m_TimeCount <= 0 && !m_Failed.activeSelf))
            {
                keyFailed = true;
            }
        }
    }

    private IEnumerator showDialogFailed()
    {
        yield return new WaitForSeconds(1);
        dialogFailed.SetActive(true);

    }

    private void UpdateMissionInfo()
    {
        PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + missionData.moneyMission[currentMission]);
        PlayerPrefs.SetInt("star", PlayerPrefs.GetInt("star") + 1);
    }

    private IEnumerator BackToMenu()
    {
        yield return new WaitForSeconds(3);
        Back();
    }

    public bool GetGameStatusFailed()
    {
        return m_LevelFailed;
    }

    /// <summary>
    /// Setting true makes the next Update latch keyFailed, as long as m_Failed exists and is
    /// hidden.
    /// </summary>
    public void SetGameStatusFailed(bool status)
    {
        m_LevelFailed = status;
    }

    private void UpdateCameraWhenCompleted()
    {

        m_CameraController.enabled = false;
        m_AutoCam.enabled = false;
        m_ProtectCameraFromWallClip.enabled = false;
        m_CameraFollowRobber.enabled = true;
    }

    /// <summary>
    /// Each click sound plays on a new GameObject with its own AudioSource and a DestroyAfterSecond
    /// component. DontDestroyOnLoad lets the sound finish when the same click also loads a scene.
    /// The two mission sound methods below use the same pattern.
    /// </summary>
    public void ButtonClickSound()
    {
        AudioSource g = new GameObject().AddComponent<AudioSource>();
        g.gameObject.AddComponent<DestroyAfterSecond>();
        if (buttonClickSound)
            g.PlayOneShot(buttonClickSound);
        DontDestroyOnLoad(g);
    }

    public void MissionSoundFailed()
    {
        AudioSource g = new GameObject().AddComponent<AudioSource>();
        g.gameObject.AddComponent<DestroyAfterSecond>();
        if (missionSoundFailed)
            g.PlayOneShot(missionSoundFailed);
        DontDestroyOnLoad(g);
    }

    public void MissionSoundCompleted()
    {
        AudioSource g = new GameObject().AddComponent<AudioSource>();
        g.gameObject.AddComponent<DestroyAfterSecond>();
        if (missionSoundCompleted)
            g.PlayOneShot(missionSoundCompleted);
        DontDestroyOnLoad(g);
    }

    public void PlayNow()
    {
        Application.LoadLevel(1);

    }
    public void HowToPlay()
    {
        Application.LoadLevel(11);
    }

    public void MoreGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=TorraBex&hl=en");
    }

    public void Website()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=TorraBex&hl=en");
    }
    public void CarCollection()
    {
    }


    /// <summary>
    /// Scene 1 goes back to scene 0, and any other scene goes to scene 1. timeScale is reset so a
    /// pause does not carry into the loaded scene.
    /// </summary>
    public void Back()
    {

        if (Application.loadedLevel == 1)
        {
            Application.LoadLevel(0);
        }
        else
        {
            Application.LoadLevel(1);
        }
        Time.timeScale = 1;
    }

    /// <summary>
    /// Loads the race scene only after a level is picked. currentLevel 0 or -1 means no level is
    /// chosen.
    /// </summary>
    public void StartGame()
    {
        if (PlayerPrefs.GetInt("currentLevel") != -1 && PlayerPrefs.GetInt("currentLevel") != 0)
        {
            Application.LoadLevel(3);

        }

    }

    public void Pause()
    {
        // pauseState indexes pausegame for the button sprite: 0 running, 1 paused.
        if (pauseState == 0)
        {
            pauseState = 1;
            Debug.Log(pauseState);
            panelPause.SetActive(true);
        }
        else if (pauseState == 1)
        {
            pauseState = 0;
            Debug.Log(pauseState);
            panelPause.SetActive(false);
        }
        // pausegame needs at least two sprites, one for each pauseState.
        btnPause.GetComponent<Image>().sprite = pausegame[pauseState];
        // This toggles separately from pauseState, so the two stay in sync only while nothing else
        // changes timeScale.
        Time.timeScale = (Time.timeScale == 1 ? 0 : 1);
        GoogleADS.GetComponent<GoogleMobileAdsDemoScript>().ShowBanner();
    }

    /// <summary>
    /// Starts the countdown and enables input. The tutorial dialog shows while the saved "Tutorial"
    /// flag is still 1, and btnCloseTutorial clears that flag.
    /// </summary>
    public void M_Start_Count_Time()
    {
        M_Start = true;
        if (PlayerPrefs.GetInt("Tutorial") == 1)
        {
            dialogTutorial.SetActive(true);
        }

    }

    private IEnumerator StartAfterSecond()
    {
        yield return new WaitForSeconds(3f);
        M_Start = true;
    }

    public float GetTimeCount()
    {
        return m_TimeCount;
    }
    /// <summary>
    /// Cycles the saved car index through 0 to 3, wrapping 3 to 0, while Previous wraps 0 to 3.
    /// Both do nothing until "currentCar" exists.
    /// </summary>
    public void Next()
    {
        if (PlayerPrefs.HasKey("currentCar"))
        {
            if (PlayerPrefs.GetInt("currentCar") < 3)
            {
                PlayerPrefs.SetInt("currentCar", PlayerPrefs.GetInt("currentCar") + 1);
            }
            else if (PlayerPrefs.GetInt("currentCar") >= 3)
            {
                PlayerPrefs.SetInt("currentCar", 0);
            }

        }
    }

    public void Previous()
    {
        if (PlayerPrefs.HasKey("currentCar"))
        {
            if (PlayerPrefs.GetInt("currentCar") > 0)
            {
                PlayerPrefs.SetInt("currentCar", PlayerPrefs.GetInt("currentCar") - 1);
            }
            else if (PlayerPrefs.GetInt("currentCar") <= 0)
            {
                PlayerPrefs.SetInt("currentCar", 3);
            }

        }

    }

    /// <summary>
    /// CarInformation sets allowStart to 1 only while the selected car is unlocked, so a locked car
    /// blocks the level selection scene.
    /// </summary>
    public void LevelSelection()
    {
        if (PlayerPrefs.GetInt("allowStart") == 1)
        {
            Application.LoadLevel(2);
        }

    }
    public void Nitro()
    {
        m_nitro.AddNitro();
    }

    public void UnNitro()
    {
        m_nitro.UnNitro();
    }

    public void Throttle()
    {
        m_CarUserControl.Throttle();

    }

    public void Brake()
    {

        m_CarUserControl.Brake();
    }

    public void UnThrottle()
    {

        m_CarUserControl.UnThrottle();
    }

    public void UnBrake()
    {

        m_CarUserControl.UnBrake();

    }

    public void TurnLeft()
    {
        if (M_Start)
        {
            m_CarUserControl.TurnLeft();
        }

    }

    public void TurnRight()
    {

        if (M_Start)
        {
            m_CarUserControl.TurnRight();
        }
    }

    public void ReturnLeftRight()
    {
        if (M_Start)
        {
            m_CarUserControl.ReturnLeftRight();
        }

    }


    /// <summary>
    /// Shifts one gear up and keeps throttling. DownThrottle shifts down the same way.
    /// </summary>
    public void UpThrottle()
    {
        if (M_Start)
        {
            m_CarUserControl.ChangeGear(1);
            m_CarUserControl.Throttle();

        }
    }

    public void DownThrottle()
    {
        if (M_Start)
        {
            m_CarUserControl.ChangeGear(-1);
            m_CarUserControl.Throttle();

        }
    }

    public void btnPlayAgain()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    /// <summary>
    /// For levels below 20 this advances currentLevel and pays the finished mission's money. If
    /// that mission was the highest unlocked one, it also raises "Level": with Level 4, finishing
    /// mission index 3 gives Level 5, while replaying level 2 only pays. Reloading the scene lets
    /// Awake pick up the new level.
    /// </summary>
    public void btnNextLevel()
    {
        if (PlayerPrefs.GetInt("currentLevel") < 20)
        {
            PlayerPrefs.SetInt("currentLevel", PlayerPrefs.GetInt("currentLevel") + 1);
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + missionData.moneyMission[currentMission]);
            if (currentMission == PlayerPrefs.GetInt("Level") - 1)
            {
                PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
            }
            Application.LoadLevel(Application.loadedLevel);
        }
    }

    public void btnMainMenu()
    {
        Application.LoadLevel(1);
    }

    /// <summary>
    /// Gives the same payout and unlock as btnNextLevel, but does not advance currentLevel, then
    /// returns to scene 1.
    /// </summary>
    public void btnOK()
    {
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + missionData.moneyMission[currentMission]);
        if (currentMission == PlayerPrefs.GetInt("Level") - 1)
        {
            PlayerPrefs.SetInt("Level", PlayerPrefs.GetInt("Level") + 1);
        }
        Application.LoadLevel(1);
    }

    public bool getKeyFailed()
    {
        return keyFailed;

    }

    /// <summary>
    /// View 0 follows the outside target at move speed 10 and moves the car's arrow to PosArrow1.
    /// View 1 follows the inside target at 5000 and uses PosArrow2. The view then flips, so each
    /// press shows the other one. All five arrays are indexed by currentCar.
    /// </summary>
    public void btnChangeCamera()
    {
        if (cameraView == 0)
        {
            autocamera.SetTarget(TargetOutCar[currentCar]);
            autocamera.setMoveSpeed(10f);
            Arrow[currentCar].transform.position = PosArrow1[currentCar].transform.position;
        }
        else if (cameraView == 1)
        {
            autocamera.SetTarget(TargetInCar[currentCar]);
            autocamera.setMoveSpeed(5000f);
            Arrow[currentCar].transform.position = PosArrow2[currentCar].transform.position;
        }
        cameraView = (cameraView == 1 ? 0 : 1);
    }

    /// <summary>
    /// Saving 0 stops the tutorial from opening on later starts.
    /// </summary>
    public void btnCloseTutorial()
    {
        dialogTutorial.SetActive(false);
        PlayerPrefs.SetInt("Tutorial", 0);
    }


}

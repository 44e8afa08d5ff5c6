/*
 * Keeps four tuning values for each of four cars, shows the selected car's values as image fill
 * bars, and sells cars for saved money. The state lives in PlayerPrefs under "currentCar", "car1"
 * to "car4", "Money" and the per-car float keys, and the info array is its in-memory copy. Awake
 * has to run CarDefine before LoadData, because Load writes into info. Each LateUpdate publishes
 * "allowStart" from the selected car's unlock flag, finds the car tagged Player when needed, and
 * redraws the bars and the suspension.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarInformation : MonoBehaviour
{
    private int currentSelection = 0;

    /// <summary>
    /// Four tuning values for one car. UpdateInfo uses each one directly as an Image fillAmount, so
    /// the defaults lie between 0 and 1.
    /// </summary>
    private struct INFO
    {
        public float gearBox;
        public float suspention;
        public float antiRoll;
        public float rideHeight;
    }

    private string[] m_Car;
    private INFO[] info;

    [SerializeField]
    private Image m_GearBox;

    [SerializeField]
    private Image m_Suspention;

    [SerializeField]
    private Image m_AntiRoll;

    [SerializeField]
    private Image m_RideHeight;

    [SerializeField]
    private GameObject m_ColliderParent;

    [SerializeField]
    private GameObject unlockCar;

    private WheelCollider[] m_WheelCollider;

    private int m_CurrentCar = -1;

    /// <summary>
    /// Price for each car index. UnLock checks it against "Money" and UpdateInfo shows it.
    /// </summary>
    private int[] carSprice = { 0, 5000, 20000, 50000 };

    [SerializeField]
    private Text m_CarSprice;

    [SerializeField]
    private Text m_CarName;

    void Awake()
    {
        PlayerPrefs.SetInt("allowStart", 0);
        // On a fresh install only the first car is owned. Flags that already exist are kept, so
        // purchases persist.
        if (!PlayerPrefs.HasKey("car1"))
        {
            PlayerPrefs.SetInt("car1", 1);
        }
        if (!PlayerPrefs.HasKey("car2"))
        {
            PlayerPrefs.SetInt("car2", 0);
        }
        if (!PlayerPrefs.HasKey("car3"))
        {
            PlayerPrefs.SetInt("car3", 0);
        }
        if (!PlayerPrefs.HasKey("car4"))
        {
            PlayerPrefs.SetInt("car4", 0);
        }
        CarDefine();
        LoadData();
        // When no tuning is saved yet, the defaults from CarDefine are written and then loaded
        // again, so info and the saved keys match.
        if (!PlayerPrefs.HasKey("gearBox" + 0))
        {
            PlayerPrefsData();
            LoadData();
        }
        UpdateInfo();

    }

    void LateUpdate()
    {
        // The unlock key is 1-based, so currentCar 2 reads "car3". A missing key reads 0 and
        // counts as locked. Any value other than 0 or 1 leaves both the overlay and allowStart
        // unchanged.
        if (PlayerPrefs.GetInt("car" + (PlayerPrefs.GetInt("currentCar") + 1)) == 1)
        {
            unlockCar.SetActive(false);
            PlayerPrefs.SetInt("allowStart", 1);
        }
        else if (PlayerPrefs.GetInt("car" + (PlayerPrefs.GetInt("currentCar") + 1)) == 0)
        {
            unlockCar.SetActive(true);
            PlayerPrefs.SetInt("allowStart", 0);
        }


        // && binds before ||. The player car is looked up again when the selected index differs
        // from m_CurrentCar and no parent is held, or when a parent is held but is inactive.
        if (m_CurrentCar != PlayerPrefs.GetInt("currentCar") && !m_ColliderParent || m_ColliderParent && !m_ColliderParent.activeSelf)
        {

            m_ColliderParent = GameObject.FindGameObjectWithTag("Player");
            m_CurrentCar = PlayerPrefs.GetInt("currentCar");
            m_WheelCollider = m_ColliderParent.GetComponent<SAICSmartAICar>().GetWheelCollider();
        }
        UpdateInfo();
    }

    private void SetSuspention()
    {
        // Each value is divided by 5 and applied only when the result is above 0.1, which means
        // suspention must be over 0.5. For example 0.71 gives a suspensionDistance of 0.142, while
        // the default 0.4 gives 0.08 and leaves the colliders unchanged.
        for (int i = 0; i < m_WheelCollider.Length; i++)
        {
            if (info[m_CurrentCar].suspention / 5 > 0.1f)
                m_WheelCollider[i].suspensionDistance = info[m_CurrentCar].suspention / 5;
        }
    }

    /// <summary>
    /// Writes the current info values of all four cars under their per-car keys, and creates
    /// "currentCar" as 0 if it is missing. These key names must match the ones LoadData reads.
    /// </summary>
    public void PlayerPrefsData()
    {
        if (!PlayerPrefs.HasKey("currentCar"))
        {
            PlayerPrefs.SetInt("currentCar", 0);
        }

        for (int i = 0; i < 4; i++)
        {
            string key = "gearBox" + i;
            CreateData(key, info[i].gearBox);
            key = "suspention" + i;
            CreateData(key, info[i].suspention);
            key = "antiroll" + i;
            CreateData(key, info[i].antiRoll);
            key = "sideheight" + i;
            CreateData(key, info[i].rideHeight);
        }

    }

    /// <summary>
    /// Stores the passed value under the key, whether or not the key was saved before.
    /// </summary>
    private void CreateData(string key, float value)
    {
        if (PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.SetFloat(key, value);

        }
        else
        {
            PlayerPrefs.SetFloat(key, value);
        }
    }

    private void LoadData()
    {
        for (int i = 0; i < 4; i++)
        {
            string key = "gearBox" + i;
            Load(key, 0, i);
            key = "suspention" + i;
            Load(key, 1, i);
            key = "antiroll" + i;
            Load(key, 2, i);
            key = "sideheight" + i;
            Load(key, 3, i);
        }

    }

    /// <summary>
    /// arrayIndex picks the field (0 gearBox, 1 suspention, 2 antiRoll, 3 rideHeight) and position
    /// picks the car. An unknown arrayIndex reads nothing.
    /// </summary>
    private void Load(string key, int arrayIndex, int position)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            return;
        }
        else
        {
            switch (arrayIndex)
            {
                case 0:
                    info[position].gearBox = PlayerPrefs.GetFloat(key);
                    break;
                case 1:
                    info[position].suspention = PlayerPrefs.GetFloat(key);
                    break;
                case 2:
                    info[position].antiRoll = PlayerPrefs.GetFloat(key);
                    break;
                case 3:
                    info[position].rideHeight = PlayerPrefs.GetFloat(key);
                    break;
            }

        }
    }

    private void CarDefine()
    {
        m_Car = new string[4] { "car1", "car2", "car3", "car4" };
        info = new INFO[4];

        info[0].gearBox = 0.31f;
        info[0].suspention = 0.4f;
        info[0].antiRoll = 0.51f;
        info[0].rideHeight = 0.3f;

        info[1].gearBox = 0.41f;
        info[1].suspention = 0.32f;
        info[1].antiRoll = 0.53f;
        info[1].rideHeight = 0.41f;

        info[2].gearBox = 0.5f;
        info[2].suspention = 0.5f;
        info[2].antiRoll = 0.35f;
        info[2].rideHeight = 0.32f;

        info[3].gearBox = 0.42f;
        info[3].suspention = 0.43f;
        info[3].antiRoll = 0.3f;
        info[3].rideHeight = 0.54f;
    }

    public void UpdateInfo()
    {
        // The bars follow the saved selection directly, so they change as soon as Next or Previous
        // updates "currentCar".
        m_GearBox.fillAmount = info[PlayerPrefs.GetInt("currentCar")].gearBox;
        m_Suspention.fillAmount = info[PlayerPrefs.GetInt("currentCar")].suspention;
        m_AntiRoll.fillAmount = info[PlayerPrefs.GetInt("currentCar")].antiRoll;
        m_RideHeight.fillAmount = info[PlayerPrefs.GetInt("currentCar")].rideHeight;
        if (m_ColliderParent)
        {
            SetSuspention();
            m_CarName.text = m_ColliderParent.name;
            m_CarSprice.text = carSprice[m_CurrentCar].ToString() + " $";
        }
    }

    /// <summary>
    /// index uses the same field order as Load. Each call adds 0.2 while the value is below 1, so
    /// the last step can go past 1: 0.31 becomes 0.51, 0.71, 0.91, 1.11 and then stops. Changes
    /// stay only in info.
    /// </summary>
    public void GearBoxLong(int index)
    {
        switch (index)
        {
            case 0:
                if (info[PlayerPrefs.GetInt("currentCar")].gearBox < 1)
                    info[PlayerPrefs.GetInt("currentCar")].gearBox += 0.2f;
                break;
            case 1:
                if (info[PlayerPrefs.GetInt("currentCar")].suspention < 1)
                    info[PlayerPrefs.GetInt("currentCar")].suspention += 0.2f;
                break;
            case 2:
                if (info[PlayerPrefs.GetInt("currentCar")].antiRoll < 1)
                    info[PlayerPrefs.GetInt("currentCar")].antiRoll += 0.2f;
                break;
            case 3:
                if (info[PlayerPrefs.GetInt("currentCar")].rideHeight < 1)
                    info[PlayerPrefs.GetInt("currentCar")].rideHeight += 0.2f;
                break;
        }
    }

    /// <summary>
    /// Works like GearBoxLong but steps down while the value is above 0, so it can end below 0:
    /// 0.31 becomes 0.11, then -0.09.
    /// </summary>
    public void GearBoxShort(int index)
    {
        switch (index)
        {
            case 0:
                if (info[PlayerPrefs.GetInt("currentCar")].gearBox > 0)
                    info[PlayerPrefs.GetInt("currentCar")].gearBox -= 0.2f;
                break;
            case 1:
                if (info[PlayerPrefs.GetInt("currentCar")].suspention > 0)
                    info[PlayerPrefs.GetInt("currentCar")].suspention -= 0.2f;
                break;
            case 2:
                if (info[PlayerPrefs.GetInt("currentCar")].antiRoll > 0)
                    info[PlayerPrefs.GetInt("currentCar")].antiRoll -= 0.2f;
                break;
            case 3:
                if (info[PlayerPrefs.GetInt("currentCar")].rideHeight > 0)
                    info[PlayerPrefs.GetInt("currentCar")].rideHeight -= 0.2f;
                break;
        }
    }

    /// <summary>
    /// Buys the selected car when "Money" covers its price. With 6000 and car index 1 at 5000,
    /// "car2" becomes 1 and 1000 is left. If the money is short, nothing changes.
    /// </summary>
    public void UnLock()
    {
        if (carSprice[PlayerPrefs.GetInt("currentCar")] <= PlayerPrefs.GetInt("Money"))
        {
            PlayerPrefs.SetInt("car" + (PlayerPrefs.GetInt("currentCar") + 1), 1);
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - carSprice[PlayerPrefs.GetInt("currentCar")]);
        }
    }
}

/*
 * Car picker that shows four cars in a ring: the chosen car in the big slot and the next three in
 * small slots, wrapping over car indices 0..3. Ownership lives in PlayerPrefs keys "Car1".."Car4",
 * money in "Money" and the choice in "currentCar". Every change of choice runs SetCurrentCar,
 * SetImageCar and SetClock in that order, since images, names and locks are all indexed by the
 * slot indices. Buying opens a confirmation dialog only when money covers the Mission price, and
 * btnYes marks the car owned and charges for it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISelectCar : MonoBehaviour {

    [SerializeField]GameObject Car1;
    [SerializeField]GameObject Car2;
    [SerializeField]GameObject Car3;
    [SerializeField]GameObject Car4;
    /// <summary>
    /// Both sprite arrays are indexed by car index, so each needs at least four entries.
    /// </summary>
    [SerializeField]Sprite[] carImageBig;
    [SerializeField]Sprite[] carImageSmall;
    [SerializeField]Text txtMoney;
    [SerializeField] Text txtPrice;
    [SerializeField] Text txtNameCar1;
    [SerializeField] Text txtNameCar2;
    [SerializeField] Text txtNameCar3;
    [SerializeField] Text txtNameCar4;
    /// <summary>
    /// One lock object per slot: 0 is the big slot, 1..3 the small ones in ring order.
    /// </summary>
    [SerializeField] GameObject[] clock;
    [SerializeField] GameObject dialogBuyCar;
    [SerializeField] GameObject dialogInformation;
    [SerializeField] GameObject dialogInformation2;
    string[] carName = { "Mitsubishi Evo9", "Citroen Xsara", "Lexus", "BMW" };
    /// <summary>
    /// currentCar is the big-slot car; currentCar2..4 are the next cars after it, wrapped.
    /// </summary>
    int currentCar;
    int currentCar2;
    int currentCar3;
    int currentCar4;
    int sumCar;
    bool keyUnlocked;
    Mission m_mission;

    void Start()
    {
        if (!PlayerPrefs.HasKey("Car"))
        {
            PlayerPrefs.SetInt("Car",0);
        }

        // Runs before SetClock so that on first launch "Car1" already reads 1 and the first car
        // shows unlocked.
        StartListCar();
        m_mission = new Mission();
        // A missing key reads 0. Saved values are already wrapped into 0..3 by Next and Privious.
        currentCar = PlayerPrefs.GetInt("currentCar");
        SetCurrentCar();
        SetImageCar();
        SetClock();

    }
    void Update()
    {
        // Refreshed every frame, so money and price follow purchases and selection changes without
        // extra calls.
        txtMoney.text = PlayerPrefs.GetInt("Money").ToString();
        txtPrice.text = m_mission.moneyPriceCar[currentCar].ToString();
    }

    /// <summary>
    /// A single correction of 4 is enough because Next and Privious move by one from 0..3, so
    /// currentCar is at most 4 or at least -1. Example: 3 plus Next gives 4, which becomes 0, with
    /// small slots 1, 2, 3. Privious from 0 gives -1, which becomes 3, with small slots 0, 1, 2.
    /// </summary>
    public void SetCurrentCar()
    {
        if (currentCar > 3)
        {
            currentCar = currentCar - 4;
        }
        if (currentCar < 0)
        {
            currentCar = currentCar + 4;
        }
        currentCar2 = currentCar + 1;
        if (currentCar2 >3)
        {
            currentCar2 = currentCar2 - 4;
        }
        currentCar3 = currentCar + 2;
        if (currentCar3 > 3)
        {
            currentCar3 = currentCar3 - 4;
        }
        currentCar4 = currentCar + 3;
        if (currentCar4 > 3)
        {
            currentCar4 = currentCar4 - 4;
        }

    }

    /// <summary>
    /// Must follow SetCurrentCar, because the indices it reads have to be in 0..3. SetNativeSize
    /// resizes each Image to its new sprite.
    /// </summary>
    public void SetImageCar()
    {
        Car1.GetComponent<Image>().sprite = carImageBig[currentCar];
        Car1.GetComponent<Image>().SetNativeSize();
        Car2.GetComponent<Image>().sprite = carImageSmall[currentCar2];
        Car2.GetComponent<Image>().SetNativeSize();
        Car3.GetComponent<Image>().sprite = carImageSmall[currentCar3];
        Car3.GetComponent<Image>().SetNativeSize();
        Car4.GetComponent<Image>().sprite = carImageSmall[currentCar4];
        Car4.GetComponent<Image>().SetNativeSize();
        txtNameCar1.text = carName[currentCar];
        txtNameCar2.text = carName[currentCar2];
        txtNameCar3.text = carName[currentCar3];
        txtNameCar4.text = carName[currentCar4];
    }

    /// <summary>
    /// Saved after wrapping, so the stored index stays in 0..3.
    /// </summary>
    public void Next()
    {
        currentCar = currentCar+1;

        SetCurrentCar();
        SetImageCar();
        SetClock();

        PlayerPrefs.SetInt("currentCar", currentCar);

    }

    public void Privious()
    {
        currentCar = currentCar-1;

        SetCurrentCar();
        SetImageCar();
        SetClock();

        PlayerPrefs.SetInt("currentCar", currentCar);  
    }

    /// <summary>
    /// Ownership keys are 1-based, "Car1" to "Car4", while slot indices are 0-based. A value of 1
    /// means owned and hides that slot's lock. keyUnlocked follows only the big slot, which btnPlay
    /// checks.
    /// </summary>
    public void SetClock()
    {
        // The key number is the index plus one; for example, with currentCar at 2 the key read is
        // "Car3". A missing key reads 0 and counts as locked.
        int c1 = PlayerPrefs.GetInt("Car" + (currentCar + 1));
        int c2 = PlayerPrefs.GetInt("Car" + (currentCar2 + 1));
        int c3 = PlayerPrefs.GetInt("Car" + (currentCar3  + 1));
        int c4 = PlayerPrefs.GetInt("Car" + (currentCar4  + 1));

        if (c1==1)
        {
            clock[0].SetActive(false);
            keyUnlocked = true;
        }
        else
        {
            clock[0].SetActive(true);
            keyUnlocked = false;
        }
        if (c2== 1)
        {
            clock[1].SetActive(false);
        }
        else
        {
            clock[1].SetActive(true);
        }
        if (c3== 1)
        {
            clock[2].SetActive(false);
        }
        else
        {
            clock[2].SetActive(true);
        }
        if (c4== 1)
        {
            clock[3].SetActive(false);
        }
        else
        {
            clock[3].SetActive(true);
        }
    }

    /// <summary>
    /// Writes only absent keys, so saved progress is kept. The defaults are: first car owned, the
    /// other three locked, 500 money.
    /// </summary>
    public void StartListCar()
    {
        if (!PlayerPrefs.HasKey("Car1"))
        {
            PlayerPrefs.SetInt("Car1", 1);
        }
      
        if (!PlayerPrefs.HasKey("Car2"))
        {
            PlayerPrefs.SetInt("Car2", 0);
        }

        if (!PlayerPrefs.HasKey("Car3"))
        {
            PlayerPrefs.SetInt("Car3", 0);
        }

        if (!PlayerPrefs.HasKey("Car4"))
        {
            PlayerPrefs.SetInt("Car4", 0);
        }
        if (!PlayerPrefs.HasKey("Money"))
        {
            PlayerPrefs.SetInt("Money",500);
        }
    }

    /// <summary>
    /// Loads build scene 2 only when the big-slot car is owned; otherwise opens the locked-car
    /// dialog.
    /// </summary>
    public void btnPlay()
    {
        if (keyUnlocked)
        {
            Application.LoadLevel(2);
        }
        else
        {
            dialogInformation2.SetActive(true);
        }
    }

    public void btnBack()
    {
        Application.LoadLevel(0);
    }

    /// <summary>
    /// Only opens the confirmation; the money is taken in btnYes.
    /// </summary>
    public void btnBuy()
    {
        if(PlayerPrefs.GetInt("Money")>= m_mission.moneyPriceCar[currentCar])
        {
            dialogBuyCar.SetActive(true);
        }
        else
        {
            dialogInformation.SetActive(true);
        }
    }

    public void btnYes()
    {
        // Marked owned before SetClock so the lock hides and keyUnlocked turns true. The price
        // charged is that of the big-slot car.
        PlayerPrefs.SetInt("Car" +(currentCar + 1),1);
        SetClock();
        // Money is read again after the purchase; for example, 500 money and a price of 300 leave
        // 200 stored.
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - m_mission.moneyPriceCar[currentCar]);
        dialogBuyCar.SetActive(false);
    }

    public void btnNo()
    {
        dialogBuyCar.SetActive(false);
    }

    /// <summary>
    /// Closes the not-enough-money dialog that btnBuy opens.
    /// </summary>
    public void btnOK()
    {
        dialogInformation.SetActive(false);
    }

    /// <summary>
    /// Closes the locked-car dialog that btnPlay opens.
    /// </summary>
    public void btnOK2()
    {
        dialogInformation2.SetActive(false);
    }

}

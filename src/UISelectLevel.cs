/*
 * Ten levels sit in a ring of indices 0..9, while the saved "currentLevel" and "Level" hold
 * 1-based numbers, converted on load and on save. Each change runs SetCurrentLevel, SetImageLevel
 * and SetClock in that order. Nothing here raises "Level"; it is only read.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level picker showing the chosen level with its previous and next neighbours. A level is unlocked
/// when its number is at most the saved "Level".
/// </summary>
public class UISelectLevel : MonoBehaviour {

    [SerializeField] GameObject levelBig;
    [SerializeField] GameObject levelSmall1;
    [SerializeField] GameObject levelSmall2;
    /// <summary>
    /// Indexed by level index, so each needs ten entries; only their sprites are copied.
    /// </summary>
    [SerializeField] Image[] imageBig;
    [SerializeField] Image[] imageSmall;
    [SerializeField] Text textLevelBig;
    [SerializeField] Text textLevelSmall1;
    [SerializeField] Text textLevelSmall2;
    [SerializeField] GameObject clockBig;
    [SerializeField] GameObject ClockSmall1;
    [SerializeField] GameObject ClockSmall2;
    [SerializeField] GameObject DialogInformation;
    /// <summary>
    /// currentLevel is the big slot, currentLevel1 the previous level, currentLevel2 the next;
    /// level is the highest unlocked index.
    /// </summary>
    int currentLevel;
    int currentLevel1;
    int currentLevel2;
    int level;
    bool isUnlocked;

    void Start()
    {

        if (!PlayerPrefs.HasKey("currentLevel"))
        {
            PlayerPrefs.SetInt("currentLevel", 1);
        }

        if (!PlayerPrefs.HasKey("Level"))
        {
            PlayerPrefs.SetInt("Level", 1);
        }

        // Both keys hold level numbers and default to 1, so only the first level is open at
        // first; the picker works on indices.
        currentLevel = PlayerPrefs.GetInt("currentLevel") - 1;
        level = PlayerPrefs.GetInt("Level") - 1;
        Debug.Log(currentLevel);
        SetCurrentLevel();
        SetImageLevel();
        SetClock();
        Debug.Log(currentLevel);
    }
    void Update()
    {


    }

    public void btnNext()
    {
        currentLevel = currentLevel + 1;
        SetCurrentLevel();
        SetImageLevel();
        SetClock();
        // Saved as the number after wrapping, so the stored value stays in 1..10.
        PlayerPrefs.SetInt("currentLevel", currentLevel + 1);
    }

    public void btnPrivious()
    {
        currentLevel = currentLevel - 1;
        SetCurrentLevel();
        SetImageLevel();
        SetClock();
        PlayerPrefs.SetInt("currentLevel", currentLevel + 1);
    }

    /// <summary>
    /// Must run after SetCurrentLevel, because all three indices must already be wrapped into 0..9
    /// before the arrays are read.
    /// </summary>
    public void SetImageLevel()
    {
        levelBig.GetComponent<Image>().sprite = imageBig[currentLevel].sprite;
        levelSmall1.GetComponent<Image>().sprite = imageSmall[currentLevel1].sprite;
        levelSmall2.GetComponent<Image>().sprite = imageSmall[currentLevel2].sprite;
        textLevelBig.text = "LEVEL " + (currentLevel + 1).ToString();
        textLevelSmall1.text = "LEVEL" + (currentLevel1 + 1).ToString();
        textLevelSmall2.text = "LEVEL" + (currentLevel2 + 1).ToString();

    }

    /// <summary>
    /// A single correction of 10 suffices since the buttons move by one from 0..9. Example: index 0
    /// gives previous -1, which becomes 9, and next 1; index 9 gives previous 8 and next 10, which
    /// becomes 0.
    /// </summary>
    public void SetCurrentLevel()
    {
        if (currentLevel < 0)
        {
            currentLevel = currentLevel + 10;
        }

        if (currentLevel > 9)
        {
            currentLevel = currentLevel - 10;
        }

        currentLevel1 = currentLevel - 1;

        if (currentLevel1 < 0)
        {
            currentLevel1 = currentLevel1 + 10;
        }

        currentLevel2 = currentLevel + 1;
        if (currentLevel2 > 9)
        {
            currentLevel2 = currentLevel2 - 10;
        }



    }

    /// <summary>
    /// isUnlocked follows only the big slot, which btnPlay checks.
    /// </summary>
    public void SetClock()
    {
        // Compares indices, so level 0, meaning "Level" is 1, opens only index 0.
        if (currentLevel <= level)
        {
            clockBig.SetActive(false);
            isUnlocked = true;
        }
        else
        {
            clockBig.SetActive(true);
            isUnlocked = false;
        }

        // The wrapped previous neighbour counts too: at index 0 the left slot shows level 10 and
        // stays locked unless all ten are open.
        if (currentLevel1 <= level)
        {
            ClockSmall1.SetActive(false);
        }
        else
        {
            ClockSmall1.SetActive(true);
        }

        if (currentLevel2 <= level)
        {
            ClockSmall2.SetActive(false);
        }
        else
        {
            ClockSmall2.SetActive(true);
        }
    }

    /// <summary>
    /// Loads build scene 1.
    /// </summary>
    public void btnBack()
    {
        Application.LoadLevel(1);
    }

    /// <summary>
    /// Loads build scene 3 only when the big-slot level is unlocked; otherwise opens the locked
    /// dialog.
    /// </summary>
    public void btnPlay()
    {
        if (isUnlocked)
        {
            Application.LoadLevel(3);
        }
        else
        {
            DialogInformation.SetActive(true);
        }

    }

    /// <summary>
    /// Closes the locked-level dialog that btnPlay opens.
    /// </summary>
    public void btnOK()
    {
        DialogInformation.SetActive(false);
    }


}

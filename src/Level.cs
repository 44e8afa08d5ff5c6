using UnityEngine;

/// <summary>
/// Level button that hides its lock overlay once the saved "Level" reaches this button's level.
/// </summary>
public class Level : MonoBehaviour
{
    [SerializeField]
    private int level;

    [SerializeField]
    private int money;

    [SerializeField]
    private int star;

    [SerializeField]
    private GameObject lockObj;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (level <= PlayerPrefs.GetInt("Level"))
        {
            lockObj.SetActive(false);
        }
    }

    public void CurrentLevel()
    {

    }

}

/*
 * Level-select button. A level is playable when its number is at most the stored Level value,
 * which defaults to 1. Clicking a playable level saves it as currentLevel and loads the next
 * scene.
 */
using UnityEngine;

public class currentLevel : MonoBehaviour {
	public int m_currentLevel;
	public bool keyClock;
	[SerializeField]
	GameObject clock;
	void Start () {
		if (!PlayerPrefs.HasKey ("Level")) {
			PlayerPrefs.SetInt ("Level",1);
		}
		if (m_currentLevel <= PlayerPrefs.GetInt ("Level")) {
			keyClock = false;
			clock.SetActive (false);
		} else {
			keyClock = true;
		}
	}

	void Update () {
	}
	public void btnClick(){
		if (!keyClock) {
			PlayerPrefs.SetInt ("currentLevel", m_currentLevel);
			Application.LoadLevel (Application.loadedLevel + 1);
		}
		Debug.Log (m_currentLevel);
	}
}

/*
 * Sets up and judges one mission run. Awake reads the chosen car and level, places that vehicle at
 * the level's start pose, activates the level and aims the CCTV camera at the car. After StartGame
 * sets m_Start, Update counts the start timer down and hides the mission panel. Every frame it
 * also polls MissionComplete and MissionFailed, which read flags from the car's HelpVictims and
 * from UIManager. The first outcome to fire plays a sound and calls CacheInter. Two seconds later
 * it switches to CCTV, shows its dialog and calls ShowInter.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	[SerializeField]
	GameObject AICar;

	#region Field
	[SerializeField]
	GameObject informationMission;
	public bool m_Start;
	[SerializeField]
	Transform m_PositionStart;
	[SerializeField]
	GameObject[] AICarPrefabs;
	[SerializeField]
	SAICSmartAICar[] m_SAICSmartAICar;
	float timeStartRace = 3.0f;
	[SerializeField]
	Text t_TimeStartRace;
	[SerializeField]
	GameObject[] Level;
	[SerializeField]
	GameObject[] StartCar;
	[SerializeField]
	GameObject dialogComplete;
	[SerializeField]
	GameObject dialogFailed;
	[SerializeField]
	Text txtmoneybonus;
	[SerializeField]
	UIManager ui_manager;
	[SerializeField]
	GameObject iconFailed;
	[SerializeField]
	GameObject[] Vehical;
	[SerializeField]
	Transform[] posctv;
	[SerializeField]
	GameObject mainCam;
	[SerializeField]
	GameObject ccTV;
	[SerializeField]
	GameObject ADSChartboost;
	[SerializeField]
	HelpVictims m_HelpVictims;
	Mission missionData;
	int currentCar;
	int numberAI;
	int currentLevel;
	bool keyCompleted;
	bool keyFailed;
	[SerializeField]
	GameObject[] aiCAR;

#endregion

	void Awake () {
		missionData = new Mission ();
		if (GameObject.FindWithTag ("loading")) {
			GameObject.FindWithTag ("loading").SetActive (false);
		}
		// PlayerPrefs hold the car index and the one-based level number; arrays here are
		// zero-based. A missing level key reads 0 and becomes -1.
		currentCar = PlayerPrefs.GetInt ("currentCar");
		Debug.Log (currentCar);
		currentLevel = PlayerPrefs.GetInt ("currentLevel") - 1;
		LoadCar ();
		LoadLevel ();
		informationMission.SetActive (true);
		keyCompleted = false;
		keyFailed = false;
		ccTV.GetComponent <UnityStandardAssets.Cameras.LookatTarget> ().SetTarget (Vehical[currentCar].transform);
		ccTV.transform.position = posctv [currentLevel].position;
	}
	void Update () {
		if (m_Start) {
			if (timeStartRace > 0) {
				timeStartRace -= Time.deltaTime;
			} else {
				timeStartRace = 0;
				t_TimeStartRace.gameObject.SetActive (false);
			}
		}
		// The timer text has no decimals, so 2.4 shows as 2. It is written every frame, even
		// before the start.
		t_TimeStartRace.text = timeStartRace.ToString ("f0");
		if (m_Start && informationMission.activeSelf) {
			informationMission.SetActive (false);
		}
		MissionComplete ();
		MissionFailed ();
	}

	IEnumerator Ready(){
		t_TimeStartRace.gameObject.SetActive (true);
		// Waits for the timer's current value, so a call made after the countdown has started
		// waits for less time.
		yield return new WaitForSeconds (timeStartRace);
	}
	IEnumerator AIDefine(int number){
		yield return new WaitForSeconds (0);
		for (int i = 0; i < number; i++) {
			float chance = Random.value;
			// Cars line up to the right of the start point, 4 units apart and 1 unit up: i = 0
			// sits 4 units out and i = 1 sits 8 units out.
			Vector3 tr = m_PositionStart.position + m_PositionStart.right * (4 + 4 * i) + Vector3.up;
			Debug.Log (tr + "/" + m_PositionStart.position);
			// Each car picks either prefab with equal chance.
			if (chance < 0.5f) {
				aiCAR [i] = (GameObject)Instantiate (AICarPrefabs [0], tr, m_PositionStart.rotation);
			} else if(chance >= 0.5) {
				aiCAR [i] = (GameObject)Instantiate (AICarPrefabs [1], tr, m_PositionStart.rotation);
			}
			m_SAICSmartAICar [i] = aiCAR [i].GetComponent<SAICSmartAICar>();
		}
	}
	public void StartGame(){
		m_Start = true;
	}
	void LoadCar(){
		Vehical [currentCar].SetActive (true);
		Vehical [currentCar].transform.position = StartCar [currentLevel].transform.position;
		Vehical [currentCar].transform.rotation = StartCar [currentLevel].transform.rotation;
	}
	void LoadLevel(){
		Level [currentLevel].SetActive (true);
	}
	public void MissionComplete(){
		bool rescued = Vehical[currentCar].GetComponent <HelpVictims> ().GetKeyMission ();
		// keyCompleted and keyFailed make the outcomes one-shot and exclusive: once either flag is
		// set, neither branch fires again.
		if (rescued && !keyCompleted && !keyFailed) {
			keyCompleted = true;
			ui_manager.MissionSoundCompleted ();
			ADSChartboost.GetComponent <ChartboostExample> ().CacheInter ();
			StartCoroutine (Complete ());
		}
	}
	public void MissionFailed(){
		bool carFailed = Vehical [currentCar].GetComponent <HelpVictims> ().GetKeyFailed ();
		bool uiFailed = ui_manager.getKeyFailed ();
		if (carFailed || uiFailed) {
			if (!keyFailed && !keyCompleted) {
				keyFailed = true;
				iconFailed.SetActive (true);
				ui_manager.MissionSoundFailed ();
				ADSChartboost.GetComponent <ChartboostExample> ().CacheInter ();
				StartCoroutine (Failed ());
			}
		}
	}
	public void SetCCTV(){
		ccTV.SetActive (true);
		mainCam.SetActive (false);
	}
	IEnumerator Complete(){
		yield return new WaitForSeconds (2);
		// The bonus is only written to the text, and no money in PlayerPrefs changes here.
		txtmoneybonus.text = missionData.moneyMission [currentLevel].ToString ();
		SetCCTV ();
		dialogComplete.SetActive (true);
		ADSChartboost.GetComponent <ChartboostExample> ().ShowInter ();
	}
	IEnumerator Failed(){
		yield return new WaitForSeconds (2);
		SetCCTV ();
		dialogFailed.SetActive (true);
		ADSChartboost.GetComponent <ChartboostExample> ().ShowInter ();
	}
}

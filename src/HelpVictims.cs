/*
 * Tracks the rescue mission on the player's car. Stopping in a CheckVictim trigger fills a
 * red-cross gauge in FixedUpdate. When the gauge is full, the level's victim is hidden and
 * keyMission is set. Stopping in the finish trigger then fills the gauge again and sets keyFinish.
 * GetKeyMission returns keyFinish, which GameManager reads as completion, and a third collision
 * sets the failed flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpVictims : MonoBehaviour {
	[SerializeField]
	UIManager m_UImanager;
	[SerializeField]
	GameObject RedCross;
	[SerializeField]
	GameObject RedCrossProcess;
	[SerializeField]
	GameObject[] Victims;
	[SerializeField]
	GameObject Arrow;
	[SerializeField]
	GameObject[] Target;
	[SerializeField]
	GameObject Finish;
	bool keyAtVictim;
	bool keyAtFinish;
	int countCollision;
	public bool keyMission;
	public bool keyFinish;
	bool keyFailed;
	int currentLevel;
	void Start () {
		keyAtVictim = false;
		keyAtFinish = false;
		keyMission = false;
		keyFailed = false;
		currentLevel = PlayerPrefs.GetInt ("currentLevel") - 1;
		countCollision = 0;
	}
		
	void Update () {
		ArrowTarget ();
	}

	void OnTriggerStay(Collider col){
		// Counts as stopped at speed 1 or less; any other trigger clears keyAtVictim, which can
		// pause the fill.
		if(col.tag == "CheckVictim" && m_UImanager.m_CarUserControl.GetCurrentSpeed () <= 1){
			if (!keyMission) {
				keyAtVictim = true;
			}
		}
		else {
			keyAtVictim = false;
		}
		if (col.tag == "finish" && m_UImanager.m_CarUserControl.GetCurrentSpeed ()<=1 && keyMission) {
			
			keyAtFinish = true;
		}
	}

	void OnCollisionEnter (Collision col){
		// Every collision counts, whatever it hits.
		countCollision++;
		if (countCollision >= 3) {
			keyFailed = true;
		}
		Debug.Log (countCollision);
	}
	void FixedUpdate () {
		if (keyAtVictim) {
			RedCross.SetActive (true);
			// Adding deltaTime fills the gauge from 0 to 1 after about one second of staying
			// stopped.
			RedCrossProcess.GetComponent <Image> ().fillAmount += Time.deltaTime;
			if (RedCrossProcess.GetComponent<Image>().fillAmount >= 1) {
				RedCross.SetActive (false);
				keyMission = true;
				Victims [currentLevel].SetActive (false);
				// Reset here so the finish fill starts from zero.
				RedCrossProcess.GetComponent <Image> ().fillAmount = 0;
				keyAtVictim = false;
			}
		}
		if (keyAtFinish) {
			RedCross.SetActive (true);
			RedCrossProcess.GetComponent <Image> ().fillAmount += Time.deltaTime;
			if (RedCrossProcess.GetComponent<Image>().fillAmount >= 1) {
				RedCross.SetActive (false);
				keyFinish = true;
			}
		}
	}
	public void ArrowTarget(){
		if (!keyMission) {
			// The arrow points at the level's target until pickup, then at the finish.
			Arrow.transform.LookAt (Target[currentLevel].transform.position);
		} else if (keyMission) {
			Arrow.transform.LookAt (Finish.transform.position);
		}
	}
	public bool GetKeyMission(){
		return keyFinish;
	}
	public bool GetKeyFailed(){
		return keyFailed;
	}
}

/*
 * Runs the upgrade screen. It seeds PlayerPrefs defaults for the engine, steer and brake levels
 * and for money, shows them in text fields, and spends money to raise a level. Each upgrade takes
 * two steps. A btn handler opens its confirm dialog only when money covers the price, and shows
 * the information dialog when it does not. The matching btnUnclock handler then adds one level,
 * deducts the price and refreshes the texts. btnBack and btnPlay load the previous or next scene
 * by build index.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarUpgrade : MonoBehaviour {
	int engine;
	int steer;
	int brake;
	[SerializeField]
	Text txtCurrentEngine;
	[SerializeField]
	Text txtCurrentSteer;
	[SerializeField]
	Text txtCurrentBrake;
	[SerializeField]
	GameObject dialogEngine;
	[SerializeField]
	GameObject dialogSteer;
	[SerializeField]
	GameObject dialogBrake;
	[SerializeField]
	GameObject DialogInformation;
	[SerializeField]
	Text txtMoney;
	void Start () {
		// Price of one upgrade step, checked before a dialog opens and deducted on confirm.
		engine = 1000;
		steer = 1000;
		brake = 1000;
		entry ();
		UpdatePoint ();
	}

	void Update () {
	}

	void entry(){
		// Keys are written only when missing, so saved progress survives a restart. A new player
		// starts at level 1 with 500 money, which is below the 1000 price.
		if (!PlayerPrefs.HasKey ("engine")) {
			PlayerPrefs.SetInt ("engine", 1);
		}
		if (!PlayerPrefs.HasKey ("steer")) {
			PlayerPrefs.SetInt ("steer", 1);
		}
		if (!PlayerPrefs.HasKey ("brake")) {
			PlayerPrefs.SetInt ("brake", 1);
		}
		if (!PlayerPrefs.HasKey ("Money")) {
			PlayerPrefs.SetInt ("Money", 500);
		}
	}
	public void btnEngine(){
		if (PlayerPrefs.GetInt ("Money") >=engine) {
			// The dialog still opens at level 10, so a confirm can lift the level to 11. When
			// money suffices but the level is above 10, nothing opens.
			if (PlayerPrefs.GetInt ("engine") <=10) {
				dialogEngine.SetActive (true);
			}
		} else {
			DialogInformation.SetActive (true);
		}
		 
	}
	public void btnSteer(){
		if (PlayerPrefs.GetInt ("Money") >=steer) {
			if (PlayerPrefs.GetInt ("steer") <=10) {
				dialogSteer.SetActive (true);
			}
		} else {
			DialogInformation.SetActive (true);
		}
	}
	public void btnBrake(){
		if (PlayerPrefs.GetInt ("Money") >=brake) {
			if (PlayerPrefs.GetInt ("brake") <= 10) {
				dialogBrake.SetActive (true);
			}
		} else {
			DialogInformation.SetActive (true);
		}
	}

	public void btnUnclockEngine(){
		// Money is checked only when the dialog opens. The confirm handler adds the level and
		// subtracts the price without checking again.
		PlayerPrefs.SetInt ("engine", PlayerPrefs.GetInt ("engine") + 1);
		  PlayerPrefs.SetInt ("Money", PlayerPrefs.GetInt ("Money")-engine);
		UpdatePoint ();
		dialogEngine.SetActive (false);
	}
	public void btnUnclockSteer(){
		PlayerPrefs.SetInt ("steer", PlayerPrefs.GetInt ("steer")+1);
		PlayerPrefs.SetInt ("Money", PlayerPrefs.GetInt ("Money")-steer);
		UpdatePoint ();
		dialogSteer.SetActive (false);
	}
	public void btnUnclockBrake(){
		PlayerPrefs.SetInt ("brake", PlayerPrefs.GetInt ("brake")+1);
		PlayerPrefs.SetInt ("Money", PlayerPrefs.GetInt ("Money")-brake);
		UpdatePoint ();
		dialogBrake.SetActive (false);
	}
	public void btnCloseEngine(){
		dialogEngine.SetActive (false);
	}
	public void btnCloseSteer(){
		dialogSteer.SetActive (false);
	}
	public void btnCloseBrake(){
		dialogBrake.SetActive (false);
	}
	public void btnOK(){
		DialogInformation.SetActive (false);
	}
	public void btnBack(){
		Application.LoadLevel (Application.loadedLevel-1);
	}
	public void btnPlay(){
		Application.LoadLevel (Application.loadedLevel+1);
	}
	void UpdatePoint(){
		txtCurrentEngine.text = PlayerPrefs.GetInt ("engine").ToString ();
		txtCurrentSteer.text = PlayerPrefs.GetInt ("steer").ToString ();
		txtCurrentBrake.text = PlayerPrefs.GetInt ("brake").ToString ();
		txtMoney.text = PlayerPrefs.GetInt ("Money").ToString ();
	}
}

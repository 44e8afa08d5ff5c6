/*
 * Drives a three-image car carousel and the choice of car. btnLeft and btnRight start a move only
 * when no CurrentImage is still moving. They reparent each image by its current slot and then set
 * the move flags that CurrentImage.Update animates. btnCenter treats the image under parentLeft as
 * the picked car. An unlocked car is saved and the next scene loads, while locked car 2 or 3 calls
 * inApp.Connect. btnUnClock starts a purchase for the given product key.
 */
using UnityEngine;
using UnityEngine.UI;
using IAPC.Android.Util;

public class ChooseCar : MonoBehaviour {
	[SerializeField]
	GameObject mid;
	[SerializeField]
	GameObject left;
	[SerializeField]
	GameObject right;
	[SerializeField]
	Image[] image;
	[SerializeField]
	GameObject parentLeft;
	[SerializeField]
	GameObject parentMid;
	[SerializeField]
	GameObject parentRight;
	[SerializeField]
	GameObject dialogBuycar;
	[SerializeField]
	GameObject dialoginformation;
	[SerializeField]
	Text money;
	public GameObject imageCenter;
	bool keyLeft;
	[SerializeField]
	InApp inApp;

	void Start () {
	}

	void Update () {
	}

	public void btnLeft(){
		bool canMove = true;
		for (int i = 0; i < 3; i++) {
			// A pending left or right flag on any image blocks input, so a second press cannot
			// start while an animation runs.
			if (image [i].GetComponent<CurrentImage> ().getKeyLeft () || image [i].GetComponent<CurrentImage> ().getKeyRight ()) {
				canMove = false;
			} 
		}
		if (canMove) {
			// Reparenting runs before the flags are set, while getCurrent still holds each image's
			// slot from before the move.
			SetParentLeft ();
			keyLeft = true;
			Debug.Log ("MoveLeft");
			for (int i = 0; i < 3; i++) {
				image [i].GetComponent<CurrentImage> ().setKeyLeft (true);
				image [i].GetComponent<CurrentImage> ().setKeyRight (false);
			}
		}
	}
	public void btnRight(){
		bool canMove = true;
		for (int i = 0; i < 3; i++) {
			if (image [i].GetComponent<CurrentImage> ().getKeyLeft () || image [i].GetComponent<CurrentImage> ().getKeyRight ()) {
				canMove = false;
			} 
		}
		if (canMove) {
			SetParentRight ();
			for (int i = 0; i < 3; i++) {
				image [i].GetComponent<CurrentImage> ().setKeyLeft (false);
				image [i].GetComponent<CurrentImage> ().setKeyRight (true);
			}
			Debug.Log ("MoveRight");
		}


	}
	public void btnCenter(){
		// Each move puts under parentLeft the image that ends in slot 2. A left move takes slot 1
		// to 2, and a right move takes slot 3 to 2.
		imageCenter = parentLeft.transform.GetChild (0).gameObject;
		if (!imageCenter.GetComponent<CurrentImage> ().getKeyClock ()) {
			// Stored value is the car index from CurrentImage, which GameManager uses to index its
			// vehicles.
			PlayerPrefs.SetInt ("currentCar", imageCenter.GetComponent<CurrentImage> ().getCurrentCar ());
            Debug.Log("CarActive");
			Application.LoadLevel (Application.loadedLevel + 1);
		} else {
			Debug.Log ("CarNotActive");
			// A locked car whose index is neither 2 nor 3 only logs.
			if(imageCenter.GetComponent<CurrentImage>().getCurrentCar() == 2){
				inApp.Connect (); 
			}
			else if(imageCenter.GetComponent<CurrentImage>().getCurrentCar() == 3){
				inApp.Connect (); 
			}
		}
	}
	public void btnUnClock(string productkey){
		Debug.Log ("in-app");

         IAPManager.Instance.PurchaseIAP(productkey, (result, purchase) => {

            // The callback only logs the product id and changes no PlayerPrefs value.
            Debug.Log("Buy complete " + purchase.ProductId);
        });
	}

	public void btnClose(){
		dialogBuycar.SetActive (false);
	}
	public void btnNext(){
		Application.LoadLevel (Application.loadedLevel + 1);
	}
	public void btnback(){
		Application.LoadLevel (Application.loadedLevel - 1);
	}

	public void SetParentLeft(){
		for (int i = 0; i < 3; i++) {
			if (image [i].GetComponent<CurrentImage> ().getCurrent () == 1) {
				image [i].transform.SetParent (parentLeft.transform);
			} else if (image [i].GetComponent<CurrentImage> ().getCurrent () == 2) {
				image [i].transform.SetParent (parentMid.transform);
			} else if (image [i].GetComponent<CurrentImage> ().getCurrent () == 3) {
				image [i].transform.SetParent (parentRight.transform);
			}
		}
	}
	public void SetParentRight(){
		for (int i = 0; i < 3; i++) {
			if (image [i].GetComponent<CurrentImage> ().getCurrent () == 1) {
				image [i].transform.SetParent (parentRight.transform);
			} else if (image [i].GetComponent<CurrentImage> ().getCurrent () == 2) {
				image [i].transform.SetParent (parentMid.transform);
			} else if (image [i].GetComponent<CurrentImage> ().getCurrent () == 3) {
				image [i].transform.SetParent (parentLeft.transform);
			}
		}
	}
}

/*
 * Animates one carousel image between three slot markers and shows or hides its lock image.
 * currentImage holds the slot: 1 is left, 2 is middle, 3 is right. ChooseCar sets keyLeft or
 * keyRight. Each frame, Update then moves position and scale toward the next slot's marker, and on
 * arrival it clears the flag and stores the new slot. A left move goes 1 to 2, 2 to 3 and wraps 3
 * to 1, and a right move goes 1 to 3, 2 to 1 and 3 to 2.
 */
using UnityEngine;

public class CurrentImage : MonoBehaviour {
	public int currentImage;
	public bool keyLeft;
	public bool keyRight;
	[SerializeField]
	GameObject mid;
	[SerializeField]
	GameObject left;
	[SerializeField]
	GameObject right;
	[SerializeField]
	GameObject parentLeft;
	[SerializeField]
	GameObject parentMid;
	[SerializeField]
	GameObject parentRight;
	[SerializeField]
	GameObject clockImage;
	public bool keyClock;
	public int currentCar;


	void Start () {
		keyLeft = false;
		keyRight = false;
	}
	void Update () {
		clockCar ();
		if (keyLeft) {
			if (currentImage == 1) {
				// Steps are fixed per frame and not scaled by deltaTime: 16 units and 0.09 scale
				// each frame here, so the animation's duration depends on frame rate.
				transform.position = Vector3.MoveTowards (transform.position, mid.transform.position, 16);
				transform.localScale = Vector3.MoveTowards (transform.localScale, mid.transform.localScale, 0.09f);
				// MoveTowards lands exactly on its target, so this exact equality is reached. Both
				// position and scale must arrive before the slot changes.
				if (transform.position == mid.transform.position && transform.localScale == mid.transform.localScale) {
					keyLeft = false;
					currentImage = 2;
					Debug.Log ("da false");
				}
			} else if (currentImage == 2) {
				transform.position = Vector3.MoveTowards (transform.position, right.transform.position, 16);
				transform.localScale = Vector3.MoveTowards (transform.localScale, right.transform.localScale, 0.09f);
				if (transform.position == right.transform.position && transform.localScale == right.transform.localScale) {
					currentImage = 3;
					keyLeft = false;
				}
			} else if (currentImage == 3) {
				// The wrap crosses from one edge slot to the other and uses larger steps, 20 and
				// 0.12, than a one-slot move.
				transform.position = Vector3.MoveTowards (transform.position, left.transform.position, 20);
				transform.localScale = Vector3.MoveTowards (transform.localScale, left.transform.localScale, 0.12f);
				if (transform.position == left.transform.position && transform.localScale == left.transform.localScale) {
					currentImage = 1;
					keyLeft = false;
				}
			}
		} else if (keyRight) {
			if (currentImage == 1) {
				transform.position = Vector3.MoveTowards (transform.position, right.transform.position, 20);
				transform.localScale = Vector3.MoveTowards (transform.localScale, right.transform.localScale, 0.12f);
				if (transform.position == right.transform.position && transform.localScale == right.transform.localScale) {
					keyRight = false;
					currentImage = 3;
				}
			} else if (currentImage == 2) {
				transform.position = Vector3.MoveTowards (transform.position, left.transform.position, 16);
				transform.localScale = Vector3.MoveTowards (transform.localScale, left.transform.localScale, 0.09f);
				if (transform.position == left.transform.position && transform.localScale == left.transform.localScale) {
					currentImage = 1;
					keyRight = false;
				}
			} else if (currentImage == 3) {
				transform.position = Vector3.MoveTowards (transform.position, mid.transform.position, 16);
				transform.localScale = Vector3.MoveTowards (transform.localScale, mid.transform.localScale, 0.09f);
				if (transform.position == mid.transform.position && transform.localScale == mid.transform.localScale) {
					keyRight = false;
					currentImage = 2;
				}
			} 
		}
	}
	void clockCar(){
		if (keyClock) {
			clockImage.SetActive (true);
		} else {
			// Only the hide path checks for null, so a locked image needs clockImage assigned.
			if (clockImage != null) {
				clockImage.SetActive (false);
			}
		}
	}
	public void setKeyLeft(bool key){
		keyLeft = key;
	}
	public void setKeyRight (bool key){
		keyRight = key;
	}
	public bool getKeyLeft(){
		return keyLeft;
	}
	public bool getKeyRight(){
		return keyRight;
	}
	public int getCurrent(){
		return currentImage;
	}
	public int getCurrentCar(){
		return currentCar;
	}
	public void setKeyclock(bool key){
		keyClock = key;
	}
	public bool getKeyClock(){
		return keyClock;
	}
}

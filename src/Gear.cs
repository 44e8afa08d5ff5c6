/*
 * Toggles between forward gear 1 and reverse gear -1 on each call. It shows sprite 1 for reverse
 * and sprite 0 for forward, then passes the gear to CarUserControl.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using UnityEngine.UI;

public class Gear : MonoBehaviour {
	int currentGear = 1;
	[SerializeField]
	Sprite[] gearSprite;
	[SerializeField]
	CarUserControl carUserControl;
	[SerializeField]
	Image m_GearBox;

	void Start () {
		// Overrides any serialized reference with the component on the object tagged Player.
		carUserControl = GameObject.FindGameObjectWithTag ("Player").GetComponent<CarUserControl>();
	}
	public void ChangeGear () {
		currentGear = (currentGear == -1) ? 1 : -1;
		m_GearBox.sprite = gearSprite [(currentGear == -1) ? 1 : 0];
		carUserControl.ChangeGear (currentGear);
	}
}

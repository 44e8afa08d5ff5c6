/*
 * Reads the stored selected-car index into currentCar when the scene starts.
 */
using UnityEngine;

public class ChangeCamera : MonoBehaviour {
	[SerializeField]
	GameObject[] targetOutCar;
	[SerializeField]
	GameObject[] targetInCar;
	int currentCar;
	void Start () {
		currentCar = PlayerPrefs.GetInt ("currentCar");
	}

	void Update () {
	}
}

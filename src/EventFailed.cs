/*
 * Fires when this trigger touches an object tagged road. It shows fire, disables both car control
 * components and lets the four wheels fall free by enabling their mesh colliders, adding
 * rigidbodies and detaching the wheel children from their parents. After that, getKeyFailed
 * returns true.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class EventFailed : MonoBehaviour {
	[SerializeField]
	GameObject car;
	[SerializeField]
	GameObject wheel_Collider;
	[SerializeField]
	GameObject particalFire;
	[SerializeField]
	GameObject Whell_Mesh;
	[SerializeField]
	GameObject[] MeshWheel;
	bool keyFailed;
	void Start () {
		keyFailed = false;
	}

	void Update () {
	}
	void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "road") {
			particalFire.SetActive (true);
			car.GetComponent <CarController> ().enabled = false;
			car.GetComponent <CarUserControl> ().enabled = false;
			for (int i = 0; i < 4; i++) {
				MeshWheel [i].GetComponent <MeshCollider> ().enabled = true;
				MeshWheel [i].AddComponent <Rigidbody> ();
			}
			Whell_Mesh.transform.DetachChildren ();
			wheel_Collider.transform.DetachChildren ();
			keyFailed = true;
		}
	}
	public bool getKeyFailed(){
		return keyFailed;
	}
}

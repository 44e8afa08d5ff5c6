using UnityEngine;

/// <summary>
/// Nitro button: while held, pushes the car along its forward, past the top speed of plain throttle.
/// </summary>
public class Nitro : MonoBehaviour {
	[SerializeField]
	float force = 15;
	bool keyNitro;

	void FixedUpdate () {
		if (keyNitro) {
			GetComponent<Rigidbody> ().AddForce (transform.forward * force);
		}
	}
	public void AddNitro(){
		keyNitro = true;
	}
	public void UnNitro(){
		keyNitro = false;
	}
}

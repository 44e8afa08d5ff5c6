/*
 * Destroys its game object one second after Start runs.
 */
using UnityEngine;

public class DestroyAfterSecond : MonoBehaviour {
	float destroyAfter = 1;
	void Start () {
		Destroy (gameObject, destroyAfter);
	}
}

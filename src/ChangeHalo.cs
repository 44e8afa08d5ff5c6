/*
 * Every 0.2 seconds, swaps the positions of the first two halo transforms, then starts the
 * coroutine again to repeat.
 */
using UnityEngine;
using System.Collections;

public class ChangeHalo : MonoBehaviour {
	[SerializeField]
	Transform[] halo;
	void Awake () {
		StartCoroutine (Change ());
	}

	IEnumerator Change(){
		yield return new WaitForSeconds (0.2f);
		Vector3 temp = halo[0].position;
		halo [0].position = halo [1].position;
		halo [1].position = temp;
		StartCoroutine (Change ());
	}
}

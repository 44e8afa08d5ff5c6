/*
 * Every 0.2 seconds, copies one of two materials into the renderer's first material, then flips
 * index between 0 and 1.
 */
using UnityEngine;
using System.Collections;

public class ChangeLight : MonoBehaviour {
	[SerializeField]
	Material[] matLight;
	[SerializeField]
	int index;
	Material myMat;

	void Awake () {
		myMat = GetComponent <Renderer>().material;
		StartCoroutine (Change ());
	}

	void Update () {
	}

	IEnumerator Change(){
		yield return new WaitForSeconds (0.2f);
		GetComponent <Renderer>().materials [0].CopyPropertiesFromMaterial (matLight [index]);
		// Any index other than 1 switches to 1 on the next pass.
		if (index == 1) {
			index = 0;
		} else {
			index = 1;
		}
		StartCoroutine (Change ());
	}
}

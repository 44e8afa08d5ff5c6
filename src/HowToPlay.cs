/*
 * Steps through a tutorial. Each button sets the next instruction and activates the next animator,
 * and earlier animators stay active. Update rewrites the text from index every frame. Steering
 * shows the last message and loads scene 0 after three seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HowToPlay : MonoBehaviour {
	[SerializeField]
	Text t_Instruction;
	[SerializeField]
	Animator[] animator;
	 int index;
	string[] instructions = new string[] {
		"Click throttle to continue",
		"Click brake to continue",
		"Click gear to continue",
		"Click steering to continue",
		"Back to main menu after 3 second"
	};
	void Start () {
		animator [index].gameObject.SetActive (true);
	}
		
	void Update () {
		t_Instruction.text = instructions [index];
	}
	public void MainMenu(){
		Application.LoadLevel (0);
	}
	public void Throttle(){
		index = 1;
		animator [1].gameObject.SetActive (true);
	}
	public void Brake(){
		index = 2;
		animator [2].gameObject.SetActive (true);
	}
	public void Gear(){
		index = 3;
		animator [3].gameObject.SetActive (true);
	}
	public void Steering(){
		index = 4;
		StartCoroutine (BackToMainMenu ());
	}
	IEnumerator BackToMainMenu(){
		yield return new WaitForSeconds (3);
		MainMenu ();
	}
}

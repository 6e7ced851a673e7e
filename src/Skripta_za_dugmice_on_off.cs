using UnityEngine;

public class Skripta_za_dugmice_on_off : MonoBehaviour {
	/// <summary>
	/// Q hides and E shows every object in dugmad together, with no per-button state.
	/// </summary>
	public GameObject[] dugmad; //0,1 - muzika; 3,4 - zvuk 6,7 (Pesmice), 9,10 - vibracija

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Q)) { //deaktiviraj
			Deaktiviraj_Dugmice ();
		} else if (Input.GetKeyUp (KeyCode.E)) {//aktiviraj
			Aktiviraj_Dugmice();
		}
	}


	private void Deaktiviraj_Dugmice(){
		for (int i = 0; i < dugmad.Length; i++) {
			dugmad[i].SetActive(false);
		}
	}
	private void Aktiviraj_Dugmice(){
		for (int i = 0; i < dugmad.Length; i++) {
			dugmad[i].SetActive(true);
		}
	}
}

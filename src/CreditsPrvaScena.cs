/*
 * Shows a credits screen in place of the settings screen: enabling it hides SettingsEkran, and
 * Escape or a completed click on DugmeCreditsBack shows SettingsEkran again and hides this object.
 */
using UnityEngine;

public class CreditsPrvaScena : MonoBehaviour {
	public GameObject SettingsEkran, Zvuci_obj;
	private string rez = string.Empty;


	void OnEnable(){ //kad se aktivira - iskljuci settings i stavi ga ispod 
		SettingsEkran.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Escape) ) {
			SacuvajIZatvori ();
		}
		if (Input.GetMouseButtonDown (0)) {
			rez = RaycastFunct (Input.mousePosition);
			if(rez != string.Empty ){
				AnimateButton(GameObject.Find(rez), 1);
				
			}
		}
		if (Input.GetMouseButtonUp (0)) { 
			// The release plays the button animation backward and acts only if the pointer still
			// hits the object recorded on press; an empty name means the press hit nothing.
			if(rez != string.Empty && rez != "Zatamni"){
				AnimateButton(GameObject.Find(rez), 2);
				string tt = RaycastFunct (Input.mousePosition);
				if(rez == tt ){ //ako je kliknut ispravan button
					if(tt == "DugmeCreditsBack"){
						SacuvajIZatvori();
					}
					
				}
			}
		}
		
	}


	private void SacuvajIZatvori(){
		SettingsEkran.SetActive (true);
		
		this.gameObject.SetActive (false);
		
	}
	
	private void AnimateButton ( GameObject btn , int Onoff  ){
		float speed_an = 0.0f;
		if (Onoff == 1)
			speed_an = 1.0f;
		else
			speed_an = -1.0f;
		
		if(btn.name.Contains("Dugme") ){
			btn.animation ["DugmeAnim"].speed = speed_an;
			if(Onoff == 2){
				btn.animation ["DugmeAnim"].normalizedTime = 1;
			}
			btn.animation.Play ("DugmeAnim");
		}

		
	}
	
	/// <summary>
	/// Returns the name of the first collider the pointer's ray hits within 200 units, or an empty
	/// string when there is none.
	/// </summary>
	private string RaycastFunct (Vector3 tach){
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 200.0f)) {
			return hit.transform.name;
		} else
			return string.Empty;
		
	}



}

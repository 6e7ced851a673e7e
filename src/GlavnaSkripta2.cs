/*
 * Drives a dress-up screen from the primary mouse or touch button: a press raycasts for the object
 * under the pointer, animates it, and the release decides whether to run that object's action.
 * Eight clothing and background buttons sit on a vertical panel (obj_koji_se_pomera) that can be
 * dragged, flicked with decaying speed, or stepped with two arrow buttons, and it settles on stops
 * at y = 0, 3.2, 6.4 and 9.7. Actions change garments through Menjaj and backgrounds through
 * MenjajPozadinu, emit particles, play sounds, switch menus, or show Zavesa and reload scene 0.
 */
using UnityEngine;
using System.Collections;
using ArabicSupport;
using System.Collections.Generic;

public class GlavnaSkripta2 : MonoBehaviour { 
	//inspector
	public GameObject Dugmici;
	/// <summary>
	/// Indices 0 to 4 and 6 are emitted, so the array needs at least seven entries.
	/// </summary>
	public ParticleSystem[] Efekti;
	public GameObject Dodaci;
	public GameObject ZadnjiMeni;
	public GameObject MenuChoose;
	public GameObject Zavesa;
	public MenjajTeksturu2 Menjaj;
	public PromeniPozadinu MenjajPozadinu; 
	public SoundHolderGlavna zvuci;

	//private
	private Vector3 pocetna_pozicija_misa;
	private Vector3 trenutna_pozicija_misa;

	/// <summary>
	/// Panel position at the moment of the press; dragging offsets from it.
	/// </summary>
	private Vector3 pocetna_pozicija_objekta_koji_se_pomera;
	private Vector3 trenutna_pozicija_objekta_koji_se_pomera;
	/// <summary>
	/// Snap target for the glide after release. Only y is ever changed, so x and z keep the values
	/// set in Start.
	/// </summary>
	private Vector3 krajnja_pozicija_objekta_koji_se_pomera;
	private Vector3 temp_pozicija_misa;
	private Vector3 granica_pozicije;

	/// <summary>
	/// Name of the object hit on press, or empty. It persists until the next press, so the release
	/// compares it with what is hit then.
	/// </summary>
	private string rez = string.Empty;

	public Transform obj_koji_se_pomera;

	private float brzina_kretanja;
	/// <summary>
	/// Largest vertical pointer movement, in world units, that still counts as a tap.
	/// </summary>
	private float granica_za_klik = 1;

	/// <summary>
	/// Set while a scroll button is held and the panel follows the pointer.
	/// </summary>
	private bool bool_prst_dole;
	/// <summary>
	/// Set after release; the panel then glides and snaps each frame.
	/// </summary>
	private bool bool_prst_gore;

	private float vreme;

	/// <summary>
	/// Drag limits: drag positions outside (dno, vrh) are not applied, and flick targets are
	/// clamped to them.
	/// </summary>
	private float vrh = 15;
	private float dno = -2;

	void Start () {
		trenutna_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
		pocetna_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
		krajnja_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
	}
	
	void Update () {
		// Escape returns to the main scene only when none of the overlay menus is open.
		if (Input.GetKeyUp (KeyCode.Escape) && !Settings_meni.activeInHierarchy && !Language_meni.activeInHierarchy && !Credits_meni.activeInHierarchy && !Rate_meni.activeInHierarchy && !Rate2_meni.activeInHierarchy) {
			StartCoroutine (IdiNaGlavni ());
		}
		if (Input.GetMouseButtonDown (0)) {
			rez = RaycastFunct (Input.mousePosition);
			if (rez != string.Empty){
				AnimateButton(GameObject.Find(rez),1);
				// Only these eight names start a drag; every other button just animates and acts
				// on release.
				if(rez == "Dugme1Sesir" || rez == "Dugme2Naocare" || rez == "Dugme3Majica" || rez == "Dugme5Dukserica" || rez == "Dugme8Kajla" || rez == "Dugme4Suknja" || rez == "Dugme6Cipele" || rez == "Dugme7Pozadine"){
					bool_prst_dole = true;
					bool_prst_gore = false;

					vreme = Time.time;
					pocetna_pozicija_misa = Camera.main.ScreenToWorldPoint (Input.mousePosition);
					trenutna_pozicija_misa = pocetna_pozicija_misa;

					trenutna_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
					pocetna_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
				}
			}
		}
		if (Input.GetMouseButtonUp (0)) {
			// A release with nothing hit on press, or after pressing "Zatamni", does nothing.
			if (rez != string.Empty && rez != "Zatamni") {
				AnimateButton(GameObject.Find(rez),2);
				string rez2 = RaycastFunct (Input.mousePosition);
				if (bool_prst_dole == true) {
					bool_prst_dole = false;
					bool_prst_gore = true;

					// Tap rule: under 0.25 s, same object, and little movement. Example: held 0.1
					// s with 0.3 units of movement runs the action; held 0.4 s only scrolls.
					if (Time.time - vreme < 0.25f && rez == rez2 && Mathf.Abs (pocetna_pozicija_misa.y - trenutna_pozicija_misa.y) < granica_za_klik){
						Promene(rez2);
					} 
					// Overscrolled panels get a return target and a speed of ±3; the sign does not
					// matter, because the glide step uses the speed's size.
					if (obj_koji_se_pomera.localPosition.y < 0) {
						krajnja_pozicija_objekta_koji_se_pomera.y = 0;
						brzina_kretanja = 3;
					} else if (obj_koji_se_pomera.localPosition.y > 9.7f) {
						krajnja_pozicija_objekta_koji_se_pomera.y = 9.7f;
						brzina_kretanja = -3;
					} else {
						// Flick speed comes from the last frame's pointer motion. Example: 0.5
						// units in a 0.02 s frame gives 0.1 × 0.5 / 0.02 = 2.5, so the target is y
						// + 0.625.
						brzina_kretanja = 0.1f * (Camera.main.ScreenToWorldPoint (Input.mousePosition).y - trenutna_pozicija_misa.y) / Time.deltaTime;
						krajnja_pozicija_objekta_koji_se_pomera.y = obj_koji_se_pomera.localPosition.y + 0.25f * brzina_kretanja;
						// Clamped targets skip the snapping below; the rest-state check at the end
						// of Update later corrects them.
						if (krajnja_pozicija_objekta_koji_se_pomera.y > vrh) {
							krajnja_pozicija_objekta_koji_se_pomera.y = vrh;
						} else if (krajnja_pozicija_objekta_koji_se_pomera.y < dno) {
							krajnja_pozicija_objekta_koji_se_pomera.y = dno;
						} else if (krajnja_pozicija_objekta_koji_se_pomera.y > 0 && krajnja_pozicija_objekta_koji_se_pomera.y < 1.65f) {
							krajnja_pozicija_objekta_koji_se_pomera.y = 0;
						} else if (krajnja_pozicija_objekta_koji_se_pomera.y > 1.65f && krajnja_pozicija_objekta_koji_se_pomera.y < 4.95f) {
							krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f;
						} else if (krajnja_pozicija_objekta_koji_se_pomera.y > 4.95f && krajnja_pozicija_objekta_koji_se_pomera.y < 8.25f) {
							krajnja_pozicija_objekta_koji_se_pomera.y = 6.4f;
						} else if (krajnja_pozicija_objekta_koji_se_pomera.y > 8.25f) {
							krajnja_pozicija_objekta_koji_se_pomera.y = 9.7f;
						}
					}
				} else if (rez == "StrelicaNaGore") {
					bool_prst_dole = false;
					bool_prst_gore = true;
					trenutna_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
					brzina_kretanja = 12;
					if (trenutna_pozicija_objekta_koji_se_pomera.y >= 0 && trenutna_pozicija_objekta_koji_se_pomera.y < 3.2f) {
						krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f;
					} else if (trenutna_pozicija_objekta_koji_se_pomera.y >= 3.2f && trenutna_pozicija_objekta_koji_se_pomera.y < 6.4f) {
						krajnja_pozicija_objekta_koji_se_pomera.y = 6.4f;
					} else if (trenutna_pozicija_objekta_koji_se_pomera.y >= 6.4f && trenutna_pozicija_objekta_koji_se_pomera.y < 9.7f) {
						krajnja_pozicija_objekta_koji_se_pomera.y = 9.7f;
					}
				
				} else if (rez == "StrelicaNaDole") {
					bool_prst_dole = false;
					bool_prst_gore = true; 
					trenutna_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
					brzina_kretanja = -12;
					if (trenutna_pozicija_objekta_koji_se_pomera.y <= 3.2f && trenutna_pozicija_objekta_koji_se_pomera.y > 0) {
						krajnja_pozicija_objekta_koji_se_pomera.y = 0;
					} else if (trenutna_pozicija_objekta_koji_se_pomera.y <= 6.4f && trenutna_pozicija_objekta_koji_se_pomera.y > 3.2f) {
						krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f;
					} else if (trenutna_pozicija_objekta_koji_se_pomera.y <= 9.7f && trenutna_pozicija_objekta_koji_se_pomera.y > 6.4f) {
						krajnja_pozicija_objekta_koji_se_pomera.y = 6.4f;
					}
				} else if(rez == rez2){
					Promene (rez2);
				}
			}
		} else {
			if (bool_prst_dole == true) {
				trenutna_pozicija_misa = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				float pomeranje_misa_y = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;
				// The panel moves by exactly the pointer's vertical travel since the press.
				trenutna_pozicija_objekta_koji_se_pomera.y = pomeranje_misa_y + pocetna_pozicija_objekta_koji_se_pomera.y;
				if (trenutna_pozicija_objekta_koji_se_pomera.y > dno && trenutna_pozicija_objekta_koji_se_pomera.y < vrh) {
					obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
				}
			} else {
				if (bool_prst_gore == true){
					if (brzina_kretanja > 0.001f || brzina_kretanja < -0.001f){
						// Speed decays 20% per frame, and the step is 0.05 + 0.05 × |speed|, so
						// the panel always moves at least 0.05 per frame. Example: speed 3 becomes
						// 2.4 and gives a step of 0.17.
						brzina_kretanja = Mathf.Lerp (brzina_kretanja, 0, 0.2f);
						if (brzina_kretanja > 0){
							obj_koji_se_pomera.localPosition = Vector3.MoveTowards (obj_koji_se_pomera.localPosition, krajnja_pozicija_objekta_koji_se_pomera, (0.05f + brzina_kretanja*0.05f));
						}else if (brzina_kretanja < 0){
							obj_koji_se_pomera.localPosition = Vector3.MoveTowards (obj_koji_se_pomera.localPosition, krajnja_pozicija_objekta_koji_se_pomera, (0.05f - brzina_kretanja*0.05f));
						}
					}else if (bool_prst_gore == true && brzina_kretanja < 0.001f && brzina_kretanja > -0.001f){
						if (obj_koji_se_pomera.localPosition.y < 0) {
							krajnja_pozicija_objekta_koji_se_pomera.y = 0;
							brzina_kretanja = 9;
						} else if (obj_koji_se_pomera.localPosition.y > 9.7f) {
							krajnja_pozicija_objekta_koji_se_pomera.y = 9.7f;
							brzina_kretanja = -9;
						} else {
							if (obj_koji_se_pomera.localPosition.y > 0 && obj_koji_se_pomera.localPosition.y < 1.65f) {
								krajnja_pozicija_objekta_koji_se_pomera.y = 0;
								brzina_kretanja = -3;
							} else if (obj_koji_se_pomera.localPosition.y > 1.65f && obj_koji_se_pomera.localPosition.y < 3.2f) {
								krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f;
								brzina_kretanja = 3;
							} else if (obj_koji_se_pomera.localPosition.y > 3.2f && obj_koji_se_pomera.localPosition.y < 4.95f) {
								krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f;
								brzina_kretanja = -3;
							} else if (obj_koji_se_pomera.localPosition.y > 4.95f && obj_koji_se_pomera.localPosition.y < 6.4f) {
								krajnja_pozicija_objekta_koji_se_pomera.y = 6.4f;
								brzina_kretanja = 3;
							} else if (obj_koji_se_pomera.localPosition.y > 6.4f && obj_koji_se_pomera.localPosition.y < 8.25f) {
								krajnja_pozicija_objekta_koji_se_pomera.y = 6.4f;
								brzina_kretanja = -3;
							} else if (obj_koji_se_pomera.localPosition.y > 8.25f && obj_koji_se_pomera.localPosition.y < 9.7f){
								krajnja_pozicija_objekta_koji_se_pomera.y = 9.7f;
								brzina_kretanja = 3;
							} else if (obj_koji_se_pomera.localPosition.y > 9.7f && obj_koji_se_pomera.localPosition.y < 11.55f){
								krajnja_pozicija_objekta_koji_se_pomera.y = 9.7f;
								brzina_kretanja = -3;
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Maps a hit name to an action. The panel button and the matching "...Dug" object share a
	/// garment slot (Menjaj index), a particle effect and a sound.
	/// </summary>
	private void Promene(string rez2){
		if (rez2 == "Dugme1Sesir" || rez2 == "1KapaDug"){
			Menjaj.Promeni(0,false);
			Efekti[0].Emit(4);
			zvuci.Magija();
		}else if(rez2 == "Dugme2Naocare" || rez2 == "2NaocareDug"){
			Menjaj.Promeni(1,false);
			Efekti[4].Emit(4);
			zvuci.Magija();
		}else if(rez2 == "Dugme3Majica" || rez2 == "3BluzaDug"){
			Menjaj.Promeni(2,false);
			Efekti[1].Emit(4);
			zvuci.Magija();
		}else if(rez2 == "Dugme4Suknja" || rez2 == "4SuknjaPanDug"){
			Menjaj.Promeni(3,false);
			Efekti[2].Emit(4);
			zvuci.Magija();
		}else if(rez2 == "Dugme5Dukserica" || rez2 == "6DuksericaDug"){
			Menjaj.Promeni(5,false);
			Efekti[1].Emit(4);
			zvuci.Magija();
		}else if(rez2 == "Dugme8Kajla" || rez2 == "7KajlaDug"){
			Menjaj.Promeni(6,false);
			Efekti[1].Emit(4);
			zvuci.Magija();
		}else if(rez2 == "Dugme6Cipele" || rez2 == "5CipeleDug"){
			Menjaj.Promeni(4,false);
			Efekti[3].Emit(4);
			zvuci.Magija();
		}else if(rez2 == "Dugme7Pozadine"){
			MenjajPozadinu.Promeni(false);
			Efekti[6].Emit(4);
			zvuci.Magija();
		}else if(rez2 == "PozadinaMenjajj"){
			MenjajPozadinu.Promeni(false);
			zvuci.Magija();
			Efekti[6].Emit(4);
		}else if(rez2 == "Dugme9Home"){
			StartCoroutine (IdiNaGlavni());
		}else if(rez2 == "Dugme8Kamera"){
			Dugmici.SetActive(false);
			// Deactivating this object also halts its Update and any running coroutines.
			gameObject.SetActive(false);
			MenuChoose.SetActive(true);
		}else if(rez2 == "Dugme11Save"){
			gameObject.SetActive(false);
			ZadnjiMeni.SetActive(true);
		}else if(rez2 == "Dugme10Shuffle"){
			StartCoroutine(Shuffle());
		}
		// Checked separately from the chain above, so it runs whatever the earlier branches
		// matched.
		if (rez2 == "DugmeSettings") {
						Settings_meni.SetActive (true);
				}
		// Runs after every dispatch, including names that matched nothing.
		Resources.UnloadUnusedAssets();
	}
	/// <summary>
	/// Changes garment slots 0 to 6 with the flag set to true, 0.1 s apart, then the background;
	/// slots 5 and 6 emit no particles.
	/// </summary>
	IEnumerator Shuffle(){
		Menjaj.Promeni (0, true);
		Efekti[0].Emit(4);
		yield return new WaitForSeconds(0.1f);
		Menjaj.Promeni (1, true);
		Efekti[4].Emit(4);
		yield return new WaitForSeconds(0.1f);
		Menjaj.Promeni (2, true);
		Efekti[1].Emit(4);
		yield return new WaitForSeconds(0.1f);
		Menjaj.Promeni (3, true);
		Efekti[2].Emit(4);
		yield return new WaitForSeconds(0.1f);
		Menjaj.Promeni (4, true);
		Efekti[3].Emit(4);
		yield return new WaitForSeconds(0.1f);
		Menjaj.Promeni (5, true);
		yield return new WaitForSeconds(0.1f);
		Menjaj.Promeni (6, true);
		yield return new WaitForSeconds(0.1f);
		MenjajPozadinu.Promeni (true);
		Efekti[6].Emit(4);
	}
	/// <summary>
	/// Shows the curtain, waits one second, then loads scene index 0.
	/// </summary>
	IEnumerator IdiNaGlavni(){
		Zavesa.SetActive (true);
		yield return new WaitForSeconds (1);
		Application.LoadLevel (0);
	}
	/// <summary>
	/// Onoff 1 plays "DugmeAnim" forward with a sound chosen by name, and any other value plays it
	/// in reverse from its end. Only objects whose names contain "Dugme" are affected.
	/// </summary>
	private void AnimateButton(GameObject btn, int Onoff){
		if (Onoff == 1) {
			if(btn.name.Contains("Dugme")){
				if(btn.name.Contains("Shuffle")){
					zvuci.PustiShuffle();
				}else if(btn.name.Contains("Home")){
					zvuci.Zavesa();
				}else{
					zvuci.PustiZvukDugme();
				}
				btn.animation["DugmeAnim"].speed = 1;
				btn.animation.Play("DugmeAnim");
			}
		} else {
			if(btn.name.Contains("Dugme")){
				btn.animation["DugmeAnim"].speed = -1;
				btn.animation["DugmeAnim"].normalizedTime = 1;
				btn.animation.Play("DugmeAnim");
			}
		}
	}
	/// <summary>
	/// Overlay menus: while any of them is active, Escape is ignored; "DugmeSettings" opens the
	/// first.
	/// </summary>
	public GameObject Settings_meni;
	public GameObject Language_meni;
	public GameObject Credits_meni;
	public GameObject Rate_meni;
	public GameObject Rate2_meni;
	/// <summary>
	/// Casts a ray up to 200 units from the main camera through the screen point and returns the
	/// name of the transform that was hit, or an empty string.
	/// </summary>
	private string RaycastFunct(Vector3 tach){
		Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		RaycastHit hit;
		if(Physics.Raycast (ray , out hit , 200)){
			return hit.transform.name;
		}
		return string.Empty;
		
	}
}

/*
 * Runs the settings screen: music and sound toggles, a volume slider, and buttons that open the
 * language and credits screens or close this one. Toggle state lives in SoundHolderBiranje's
 * static flags and in the "muzika" and "zvuk" player preferences, and music changes are also sent
 * as messages to Zvuci_obj. A press records the hit object's name and animates it, and the release
 * acts only if the pointer still hits that object. Closing saves the player preferences and hides
 * this object.
 */
using UnityEngine;

public class SettingsSkripta : MonoBehaviour {
	public GameObject MusicONGame, MusicOFFGame, SoundONGame, SoundOFFGame, Language_Ekran, Credits_Ekran;
	private bool SliderPoceo = false;
	public Transform Slider;
	private string rez = string.Empty;
	public GameObject Restore_Dugme, Credits_Dugme;
	public GameObject[] slicice_jezici;
	public GameObject Zvuci_obj;

	public GameObject Komunikacija;

	
	//private method za skrivanje i prikazivanje dugmeta restore
	private void Skloni_Restore(){
		// Hiding Restore moves Credits to x 0, and showing it moves Credits to x 5.76; y and z
		// stay as they were.
		Restore_Dugme.SetActive(false);
		Credits_Dugme.transform.localPosition = new Vector3(0, Credits_Dugme.transform.localPosition.y, Credits_Dugme.transform.localPosition.z);
		
	}
	private void Prikazi_Restore(){
		Restore_Dugme.SetActive(true);
		Credits_Dugme.transform.localPosition = new Vector3(5.76f, Credits_Dugme.transform.localPosition.y, Credits_Dugme.transform.localPosition.z);
		
	}
	
	void Start () {
		// Only the matching ON or OFF object is activated; the other keeps the state the scene
		// gave it.
		if (SoundHolderBiranje.muzika) { 
			MusicONGame.SetActive (true);
		} else {
			MusicOFFGame.SetActive(true);
		}

		if (SoundHolderBiranje.zvuk) {
			SoundONGame.SetActive(true);
		} else {
			SoundOFFGame.SetActive(true);
		}

		// Maps volume 0–1 to slider x −5 to 5, so a volume of 0.8 gives x 3; the drag code uses
		// the inverse mapping.
		Slider.position = new Vector3(( AudioListener.volume - 0.5f ) *10, Slider.position.y, Slider.position.z );
	}


	
	void OnEnable(){
		// Runs each time the screen is shown, so the flag picture follows the stored language.
		if (!PlayerPrefs.HasKey ("setovan_jezik")) {
			PlayerPrefs.SetString ("setovan_jezik", "Engleski");
			Prikazi_Slicicu_Jezika ("Engleski");
		} else {
			Prikazi_Slicicu_Jezika(PlayerPrefs.GetString ("setovan_jezik"));
		}
		
		

	}

	private void Prikazi_Slicicu_Jezika(string ime_jezika){
		int broj = 0;
		switch (ime_jezika) {
			case "Engleski":
				broj = 0;
				break;
			case "Francuski":
				broj = 1;
				break;
			case "Ruski":
				broj = 2;
				break;
			case "Spanski":
				broj = 3;
				break;
			case "Nemacki":
				broj = 4;
				break;
			case "Portugalski":
				broj = 5;
				break;
			case "Holandski":
				broj = 6;
				break;
			case "Danski":
				broj = 7;
				break;
			case "Poljski":
				broj = 8;
				break;
			case "Italijanski":
				broj = 9;
				break;
			case "Tajlandski":
				broj = 10;
				break;
			case "Grcki":
				broj = 11;
				break;
			case "Vijetnamski":
				broj = 12;
				break;
			case "Malezijski":
				broj = 13;
				break;
			case "Arapski":
				broj = 14;
				break;
			case "Srpski":
				broj = 15;
				break;
			case "Hrvatski":
				broj = 16;
				break;
			case "Indonezanski":
				broj = 17;
				break;
		}

		// Every picture is hidden before one is shown. A name missing from the switch leaves broj
		// at 0, and Indonezanski needs slicice_jezici to hold at least 18 entries.
		for (int i = 0; i < slicice_jezici.Length; i++) {
			slicice_jezici[i].SetActive(false);
		}
		slicice_jezici [broj].SetActive (true);
	}
	
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)) {
			SacuvajIZatvori();
		}
		if (Input.GetMouseButtonDown (0)) {
			rez = RaycastFunct (Input.mousePosition);
			if(rez != string.Empty && rez != "Zatamni" && rez != "Slider"){
				AnimateButton(GameObject.Find (rez), 1);

			}else if(rez == "Slider"){//rekao da je slider kliknut
				// A press on Slider starts a drag instead of a button animation, and the release
				// ends it.
				SliderPoceo = true;
			}
		}
		
		
		//ako je slider kliknut i drzi se
		if( Input.GetMouseButton(0) && SliderPoceo  ){
			// Pointer x in world units is clamped to −5..5, and volume is x/10 + 0.5, so x 2.5
			// gives 0.75; the slider moves at most 1 unit per frame toward the pointer while
			// volume changes at once.
			float worldspace = Mathf.Clamp( Camera.main.ScreenToWorldPoint(Input.mousePosition).x, -5,5 );
			Slider.position =  Vector3.MoveTowards( Slider.position, new Vector3( worldspace, Slider.position.y, Slider.position.z ), 1 );
			AudioListener.volume = ( worldspace / 10 ) + 0.5f;
		}
		
		
		
		if (Input.GetMouseButtonUp (0)) {
			SliderPoceo = false;
			if(rez != string.Empty && rez != "Zatamni"){
				AnimateButton(GameObject.Find (rez), 2);
				string tt = RaycastFunct (Input.mousePosition);
				if(rez == tt){ //ako je kliknut ispravan button

					switch(tt)
					{
					
					case "DugmeMuzika":
						// Turning music off updates the flag, the preference and the ON/OFF
						// objects, then Zvuci_obj stops the background track; turning it on
						// mirrors this.
						if(SoundHolderBiranje.muzika){
							MusicOFFGame.SetActive(true);
							MusicONGame.SetActive(false);
							SoundHolderBiranje.muzika = false;
							PlayerPrefs.SetInt("muzika", 0 );
							Zvuci_obj.SendMessage("Iskljuci_Pozadinsku");
						}else{
							MusicONGame.SetActive(true);
							MusicOFFGame.SetActive(false);
							SoundHolderBiranje.muzika = true;
							PlayerPrefs.SetInt("muzika", 1 );
							Zvuci_obj.SendMessage("Ukljuci_Pozadinsku");
						}
						break;
					case "DugmeSounds":
						if(SoundHolderBiranje.zvuk){
							SoundOFFGame.SetActive(true);
							SoundONGame.SetActive(false);
							SoundHolderBiranje.zvuk = false;
							PlayerPrefs.SetInt("zvuk", 0 );
						}else{
							SoundOFFGame.SetActive(false);
							SoundONGame.SetActive(true);
							SoundHolderBiranje.zvuk = true;
							PlayerPrefs.SetInt("zvuk", 1 );
						}
						break;
					case "DugmeVibracija":
						break;
					case "Dugme3Pesmice":
						// prebaci pozadinsku muziku na alternativnu
						Zvuci_obj.SendMessage("Pusti_Pozadinsku");
						break;
					case "Dugme5Language":
						Language_Ekran.SetActive(true); //aktivira ekran za promenu jezika
						break;
					case "Dugme4Credits":
						// Activating Credits_Ekran or Language_Ekran runs its OnEnable, which
						// hides its SettingsEkran.
						Credits_Ekran.SetActive(true);
						break;
					case "DugmeBack":
						SacuvajIZatvori();
						break;
					case "DugmeClose(Restore)":
						SacuvajIZatvori();
						break;
					}
				}
			}
		}

	}
	
	
	private void SacuvajIZatvori(){
		
		// Writes the preferences changed by the toggles to disk before hiding the screen.
		PlayerPrefs.Save ();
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
	
	private string RaycastFunct (Vector3 tach){
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 200.0f)) {
			return hit.transform.name;
		} else
			return string.Empty;
		
	}
	
	
	
}

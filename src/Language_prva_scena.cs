/*
 * Lets the player pick a language on a screen that replaces the settings screen. A press records
 * which object the pointer hits and plays its button animation forward. The release plays it back
 * and, if the pointer still hits that same object, acts on it. Each language button stores its
 * name under the "setovan_jezik" player preference, sends "Lokalizuj" to XMLParser so the texts
 * are reloaded, and then closes the screen, which shows SettingsEkran again.
 */
using UnityEngine;

public class Language_prva_scena : MonoBehaviour {
	public GameObject SettingsEkran, XMLParser, Zvuci_obj;
	
	private string rez = string.Empty;

	
	/// <summary>
	/// Hiding SettingsEkran here and showing it again in SacuvajIZatvori swaps the two screens, so
	/// the settings Update does not run while this one is open.
	/// </summary>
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
			// "Zatamni" is never acted on, and an empty name means the press hit nothing.
			if(rez != string.Empty && rez != "Zatamni"){
				AnimateButton(GameObject.Find(rez), 2);
				string tt = RaycastFunct (Input.mousePosition);
				if(rez == tt ){ //ako je kliknut ispravan button
					if(tt == "DugmeLanguageBack"){
						SacuvajIZatvori();
					}
					if(tt == "DugmeEngleski"){
						// Stored names must match the cases in the language switches of
						// PrevodiPrvaScena and SettingsSkripta; a name they lack falls back to
						// English and to flag picture 0.
						PlayerPrefs.SetString("setovan_jezik", "Engleski");
						// The preference is written before the message because SendMessage runs
						// the receiver at once, and the receiver reads the new value.
						XMLParser.SendMessage("Lokalizuj");
						SacuvajIZatvori();
					}
					if(tt == "DugmeFrancuski"){
						PlayerPrefs.SetString("setovan_jezik", "Francuski");
						XMLParser.SendMessage("Lokalizuj");
						SacuvajIZatvori();
					}
					if(tt == "DugmeArapski"){
						PlayerPrefs.SetString("setovan_jezik", "Arapski");
						XMLParser.SendMessage("Lokalizuj");
						SacuvajIZatvori();
					}
					if(tt == "DugmeDanski"){
						PlayerPrefs.SetString("setovan_jezik", "Danski");
						XMLParser.SendMessage("Lokalizuj");
						SacuvajIZatvori();
					}
					if(tt == "DugmeHolandski"){
						PlayerPrefs.SetString("setovan_jezik", "Holandski");
						XMLParser.SendMessage("Lokalizuj");
						SacuvajIZatvori();
					}
					if(tt == "DugmeHrvatski"){
						PlayerPrefs.SetString("setovan_jezik", "Hrvatski");
						XMLParser.SendMessage("Lokalizuj");
						SacuvajIZatvori();
					}
					if(tt == "DugmeItalijanski"){
						PlayerPrefs.SetString("setovan_jezik", "Italijanski");
						XMLParser.SendMessage("Lokalizuj");
						SacuvajIZatvori();
					}
					if(tt == "DugmeMalezijski"){
						PlayerPrefs.SetString("setovan_jezik", "Malezijski");
						XMLParser.SendMessage("Lokalizuj");
						SacuvajIZatvori();
					}
					if(tt == "DugmeNemacki"){
						PlayerPrefs.SetString("setovan_jezik", "Nemacki");
						XMLParser.SendMessage("Lokalizuj");
						SacuvajIZatvori();
					}
					if(tt == "DugmePoljski"){
						PlayerPrefs.SetString("setovan_jezik", "Poljski");
						XMLParser.SendMessage("Lokalizuj");
						SacuvajIZatvori();
					}
					if(tt == "DugmePortugalski"){
						PlayerPrefs.SetString("setovan_jezik", "Portugalski");
						XMLParser.SendMessage("Lokalizuj");
						SacuvajIZatvori();
					}
					if(tt == "DugmeRuski"){
						PlayerPrefs.SetString("setovan_jezik", "Ruski");
						XMLParser.SendMessage("Lokalizuj");
						SacuvajIZatvori();
					}
					if(tt == "DugmeSpanski"){
						PlayerPrefs.SetString("setovan_jezik", "Spanski");
						XMLParser.SendMessage("Lokalizuj");
						SacuvajIZatvori();
					}
					if(tt == "DugmeSrpski"){
						PlayerPrefs.SetString("setovan_jezik", "Srpski");
						XMLParser.SendMessage("Lokalizuj");
						SacuvajIZatvori();
					}
					if(tt == "DugmeTajlandski"){
						PlayerPrefs.SetString("setovan_jezik", "Tajlandski");
						XMLParser.SendMessage("Lokalizuj");
						SacuvajIZatvori();
					}
					if(tt == "DugmeGrcki"){
						PlayerPrefs.SetString("setovan_jezik", "Grcki");
						XMLParser.SendMessage("Lokalizuj");
						SacuvajIZatvori();
					}
					if(tt == "DugmeVijetnamski"){
						PlayerPrefs.SetString("setovan_jezik", "Vijetnamski");
						XMLParser.SendMessage("Lokalizuj");
						SacuvajIZatvori();
					}
					if(tt == "DugmeIndonezanski"){
						PlayerPrefs.SetString("setovan_jezik", "Indonezanski");
						XMLParser.SendMessage("Lokalizuj");
						SacuvajIZatvori();
					}
				}
			}
		}
		
	}
	
	
	/// <summary>
	/// Shows the settings screen first and then hides this object; player preferences are not saved
	/// to disk here.
	/// </summary>
	private void SacuvajIZatvori(){
		SettingsEkran.SetActive (true);
		
		this.gameObject.SetActive (false);
		
	}
	
	/// <summary>
	/// Onoff 1 plays DugmeAnim forward, and any other value plays it backward from its end, so a
	/// release undoes the press; only objects whose name contains "Dugme" are animated.
	/// </summary>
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
	/// Returns the hit object's name, or an empty string when nothing lies within 200 units.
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

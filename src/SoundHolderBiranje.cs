/*
 * Holds the game's sound-effect and background-music sources and the shared on/off flags. Start
 * sets muzika and zvuk from player preferences, treating a missing key as on, and starts or stops
 * the background source. Each effect method plays only while zvuk is true.
 */
using UnityEngine;

public class SoundHolderBiranje : MonoBehaviour {
	public static bool muzika, zvuk = true;
	public AudioSource DugmeZvuk, ZavesaZvuk, MagijaZvuk , pozadinska;
	
	// Use this for initialization
	void Start () {
		if (!PlayerPrefs.HasKey ("muzika")) {
			PlayerPrefs.SetInt("muzika", 1 );
			muzika = true;
			Ukljuci_Pozadinsku();
		}else{
			if( PlayerPrefs.GetInt("muzika") == 1){
				muzika = true;
				Ukljuci_Pozadinsku();
			}else{
				muzika = false;
				Iskljuci_Pozadinsku();
			}
		}
		
		if (!PlayerPrefs.HasKey ("zvuk")) {
			PlayerPrefs.SetInt("zvuk", 1 );
		}
		if( PlayerPrefs.GetInt("zvuk") == 1){
			zvuk = true;
		}else{
			zvuk = false;
		}

	}
	
	public void PustiZvukDugme(){
		if (zvuk) {
			DugmeZvuk.Play();
		}
	}
	

	public void KlikNaMeche(){
		if (zvuk) {
			MagijaZvuk.Play();
		}
	}
	//zavesa
	public void Zavesa(){
		if (zvuk) {
			ZavesaZvuk.Play();
		}
	}

	public void Iskljuci_Pozadinsku(){
		PlayerPrefs.SetInt("muzika", 0 );
		pozadinska.Stop ();
	}
	public void Ukljuci_Pozadinsku(){
		PlayerPrefs.SetInt("muzika", 1 );
		pozadinska.Play ();
	}
	/// <summary>
	/// Passes muzika so the switched loop restarts only when music is on.
	/// </summary>
	public void Pusti_Pozadinsku(){		

		pozadinska.GetComponent<Skripta_za_pozadinsku_muziku>().Promeni_Pesmu(muzika);
	}

}

/*
 * Holds the scene's sound effects and background music. Each effect method plays its AudioSource
 * only while the static SoundHolderBiranje.zvuk flag is true. Background music starts in Start
 * when SoundHolderBiranje.muzika is true, and again on resume when the saved muzika preference is
 * 1.
 */
using UnityEngine;

public class SoundHolderGlavna : MonoBehaviour {
	public AudioSource DugmeZvuk;
	public AudioSource SlikanjeZvuk;
	public AudioSource ShuffleZvuk;
	public AudioSource ZavesaZvuk;
	public AudioSource MagijaZvuk;
	public AudioSource pozadinska;
	
	// Use this for initialization
	void Start () {
        Zavesa();

        if (SoundHolderBiranje.muzika == true)
        {
            Ukljuci_Pozadinsku();
        }
        
	}
	
	public void PustiZvukDugme(){
		if(SoundHolderBiranje.zvuk == true){
			DugmeZvuk.Play();
		}
	}
	
	public void PustiSlikaj(){
		if(SoundHolderBiranje.zvuk == true){
			SlikanjeZvuk.Play();
		}
	}
	
	public void PustiShuffle(){
		if(SoundHolderBiranje.zvuk == true){
			ShuffleZvuk.Play();
		}
	}
	
	public void Zavesa(){
		if(SoundHolderBiranje.zvuk == true){
			ZavesaZvuk.Play();
		}
	}
	
	public void Magija(){
		if(SoundHolderBiranje.zvuk == true){
			MagijaZvuk.Play();
		}
	}

    void OnApplicationPause(bool status)
    {
        if (!status) //vracena je 
        {
            // Reads the saved preference rather than the static flag; a missing key returns 0, so
            // the music does not restart.
            if (PlayerPrefs.GetInt("muzika") == 1)
            {
                Ukljuci_Pozadinsku();
            }
        }
    }


    public void Iskljuci_Pozadinsku()
    {
        Debug.Log("Treba da iskljuci pozadinsku muziku");
			pozadinska.Stop ();
    }

    public void Ukljuci_Pozadinsku()
    {
        Debug.Log("Treba da ukljuci pozadinsku muziku");
			pozadinska.Play ();
    }

    public void Pusti_Pozadinsku()
    {
        // Passes the current muzika flag to the Skripta_za_pozadinsku_muziku component on the
        // music source, which must have that component.
        pozadinska.GetComponent<Skripta_za_pozadinsku_muziku>().Promeni_Pesmu(SoundHolderBiranje.muzika);
    }
}

using UnityEngine;

/// <summary>
/// Picks the background loop once and keeps it across runs through "rb_pozadinske".
/// </summary>
public class Skripta_za_pozadinsku_muziku : MonoBehaviour {
	public AudioClip loop1, loop2;

	// Use this for initialization
	void Start () {
		// Only in scene index 1 and only when no choice is saved yet.
		if (Application.loadedLevel == 1 && !PlayerPrefs.HasKey ("rb_pozadinske")) {
			// Integer range 0–9: 0–4 picks loop1, 5–9 loop2, a 50/50 split.
			int enter = Random.Range (0, 10);
			
			if(enter < 5){
				PlayerPrefs.SetInt("rb_pozadinske", 1);
				this.transform.audio.clip = loop1;
			}else{
				PlayerPrefs.SetInt("rb_pozadinske", 2);
				this.transform.audio.clip = loop2;
			}
		}
		
		// Default 1 means that if no value was saved, loop1 is used.
		if (PlayerPrefs.GetInt ("rb_pozadinske", 1) == 1) {
			this.transform.audio.clip = loop1;
		} else if (PlayerPrefs.GetInt ("rb_pozadinske") == 2) {
			this.transform.audio.clip = loop2;
		}
	
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Switches the music to the other loop and keeps the choice in "rb_pozadinske"; it plays only
	/// while music is on.
	/// </summary>
	public void Promeni_Pesmu (bool muzika) {
		if (PlayerPrefs.GetInt ("rb_pozadinske", 1) == 1) {
			PlayerPrefs.SetInt("rb_pozadinske", 2);
			this.transform.audio.clip = loop2;
		} else {
			PlayerPrefs.SetInt("rb_pozadinske", 1);
			this.transform.audio.clip = loop1;
		}
		if (muzika) {
			this.transform.audio.Play ();
		}
	}
}

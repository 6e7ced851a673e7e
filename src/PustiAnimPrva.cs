/*
 * Makes four characters swap their eye or mouth objects at random while the scene runs. Each
 * character has a flag; Update clears a set flag and starts that character's coroutine. The
 * coroutine waits, picks an action, waits again and sets the flag, so at most one cycle per
 * character runs at a time. Index p selects the matching entries of the eye and mouth arrays.
 */
using UnityEngine;
using System.Collections;

public class PustiAnimPrva : MonoBehaviour {
	public GameObject Mecka1, Mecka2, Mecka3, Mecka4;
	public GameObject[] OciOtvorene, OciZatvorene, UstaOtvorena, UstaZatvorena;
	private bool moze1 = true, moze2 = true, moze3 = true, moze4 = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Each bear starts a new cycle once its previous one has set its flag again.
		if(moze1){
			moze1 = false;
			StartCoroutine(PustiAnimaciju1());
		}
		if(moze2){
			moze2 = false;
			StartCoroutine(PustiAnimaciju2());
		}
		if(moze3){
			moze3 = false;
			StartCoroutine(PustiAnimaciju3());
		}
		if(moze4){
			moze4 = false;
			StartCoroutine(PustiAnimaciju4());
		}
	}

	/// <summary>
	/// Shows the closed-eye object for 0.3 seconds, then restores the open one.
	/// </summary>
	private IEnumerator Trepni(int p){
		OciOtvorene[p].SetActive(false);
		OciZatvorene[p].SetActive(true);
		yield return new WaitForSeconds(0.3f);
		OciOtvorene[p].SetActive(true);
		OciZatvorene[p].SetActive(false);
	}
	private IEnumerator Zevaj(int p){
		// Shows UstaZatvorena in place of UstaOtvorena for 0.3 seconds, then swaps back.
		UstaOtvorena[p].SetActive(false);
		UstaZatvorena[p].SetActive(true);
		yield return new WaitForSeconds(0.3f);
		UstaOtvorena[p].SetActive(true);
		UstaZatvorena[p].SetActive(false);
	}
	private IEnumerator PustiAnimaciju1(){
		moze1 = false;
		yield return new WaitForSeconds( Random.Range(3.0f, 10.0f ) );
		// Random.Range with ints excludes 100, so 0–49 (50%) does nothing, 50–74 (25%) runs Trepni
		// and 75–99 (25%) runs Zevaj.
		int pom = Random.Range (0, 100);
		if (pom < 50) {
			// nista ne radim
		} else if (pom < 75) {
			StartCoroutine( Trepni(0) );
		} else {
			StartCoroutine( Zevaj(0) );
		}
		yield return new WaitForSeconds( Random.Range(3.0f, 10.0f ) );
		moze1 = true;
	}
	private IEnumerator PustiAnimaciju2(){
		moze2 = false;
		// Only the first character waits 3–10 seconds before acting; the other three wait 3–5.
		yield return new WaitForSeconds( Random.Range(3.0f, 5.0f ) );
		int pom = Random.Range (0, 100);
		if (pom < 50) {
			// nista ne radim
		} else if (pom < 75) {
			StartCoroutine( Trepni(1) );
		} else {
			StartCoroutine( Zevaj(1) );
		}
		yield return new WaitForSeconds( Random.Range(3.0f, 10.0f ) );
		moze2 = true;
	}
	private IEnumerator PustiAnimaciju3(){
		moze3 = false;
		yield return new WaitForSeconds( Random.Range(3.0f, 5.0f ) );
		int pom = Random.Range (0, 100);
		if (pom < 50) {
			// nista ne radim
		} else if (pom < 75) {
			StartCoroutine( Trepni(2) );
		} else {
			StartCoroutine( Zevaj(2) );
		}
		yield return new WaitForSeconds( Random.Range(3.0f, 10.0f ) );
		moze3 = true;
	}
	private IEnumerator PustiAnimaciju4(){
		moze4 = false;
		yield return new WaitForSeconds( Random.Range(3.0f, 5.0f ) );
		int pom = Random.Range (0, 100);
		if (pom < 50) {
			// nista ne radim
		} else if (pom < 75) {
			StartCoroutine( Trepni(3) );
		} else {
			StartCoroutine( Zevaj(3) );
		}
		yield return new WaitForSeconds( Random.Range(3.0f, 10.0f ) );
		moze4 = true;
	}
}

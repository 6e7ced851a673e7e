/*
 * Runs the main menu: counts app launches, routes the back key, and turns taps on named colliders
 * into menu actions or scene loads. The static prviput flag marks the first Awake in the process.
 * That Awake bumps the "paljenje" launch count in PlayerPrefs; later Awakes, such as on returning
 * to this menu, activate Parser and play the curtain sound instead. In Update, a tap is tracked by
 * raycast from press to release, and the action runs only when both hit the same object.
 */
using UnityEngine;
using System.Collections;
using ArabicSupport;

public class BiranjeGlavna : MonoBehaviour {
	/// <summary>
	/// Static, so it keeps its value across scene loads and only the first menu Awake in a run
	/// counts a launch.
	/// </summary>
	public static bool prviput=true;
	private string rez = string.Empty;
	public GameObject Pozadinska;
	public GameObject Zavesa;
	public GameObject Kontrolor;
	public GameObject EkranSettings;
	public SoundHolderBiranje zvuci;
	public GameObject Parser;
	/// <summary>
	/// 1 until the first Escape press, which hides ads and sets it to 0; the next Escape then
	/// quits. Both steps are ignored while EkranSettings is open.
	/// </summary>
	private int stanje=1;
	private int brojPaljenja;


	void Awake () {
		if (prviput == false){
			Parser.SetActive(true);
			zvuci.Zavesa();
			}
		else{
			
			if(PlayerPrefs.HasKey("paljenje")){
				brojPaljenja=PlayerPrefs.GetInt("paljenje");
				// The stored value is always one ahead of the current launch. On launch 1 nothing
				// is stored, so the else branch keeps 1 and stores 2; launch 2 reads 2 and stores
				// 3.
				PlayerPrefs.SetInt("paljenje",brojPaljenja+1);
				}
			else{
				brojPaljenja=1;
				PlayerPrefs.SetInt("paljenje",2);
				}
			prviput=false;
			}
		}
	public void Lokalizacija(string jezik){
		PlayerPrefs.SetString("setovan_jezik",jezik);
		Parser.SetActive(true);
		}

	void Update () {
		//  DETEKCIJA BACKBUTTONA
		
		if (Input.GetKeyUp(KeyCode.Escape)) {
			if(stanje==1 && EkranSettings.activeInHierarchy==false){
				stanje=0;
				Debug.Log("Ugasi reklame");
				Kontrolor.SendMessage("UgasiReklame");
				}
			else if(stanje==0 && EkranSettings.activeInHierarchy==false){
				Application.Quit();
				}

			}
		if (Input.GetMouseButtonDown(0) ){
			rez= RaycastFunct(Input.mousePosition);
			if (rez != string.Empty){
				AnimateButton(GameObject.Find(rez),1);
			}
		}
		
		// Only buttons that passed the press check are handled on release; "Zatamni" and
		// "ContinueButton" never trigger an action here.
		if (Input.GetMouseButtonUp(0) && rez != string.Empty && rez != "Zatamni" && rez!="ContinueButton"){
			
			AnimateButton(GameObject.Find(rez),2);
			string rez2= RaycastFunct(Input.mousePosition);
			// The action fires only if the finger is released over the same object it pressed, so
			// sliding off a button cancels it.
			if (rez ==rez2){
				
				if( rez2 == "DugmeMoreApps"){
					Kontrolor.SendMessage("MoreApps");
				}
				
				else if( rez2 == "DugmeSettings"){
					EkranSettings.SetActive(true);
				}
				else if(rez2 == "DuggmeMedved1") StartCoroutine(UcitajScenu(1));
				else if( rez2== "DuggmeMedved2") StartCoroutine(UcitajScenu(2));
				else if(rez2 == "DuggmeMedved3") StartCoroutine(UcitajScenu(3));
				else if( rez2== "DuggmeMedved4") StartCoroutine(UcitajScenu(4));
			}
		}
	}
	IEnumerator UcitajScenu(int p){
		Debug.Log("time.timescale : " + Time.timeScale);
		// The curtain is shown first and the scene loads one second later, so the load happens
		// behind the closed curtain. For p=3 the scene name is "Mecka3Scena".
		Zavesa.SetActive(true);
		zvuci.Zavesa();
		yield return new WaitForSeconds(1f);
		Debug.Log("Sad loadujem scenu: "+p);
		Application.LoadLevel("Mecka"+p+"Scena");
		yield break;
	}
	
	private void AnimateButton(GameObject btn, int Onoff){
		if (Onoff==1){
			// Only objects whose name contains "Dugme" animate and click. On press the clip plays
			// forward; on release it plays backward from its end.
			if(btn.name.Contains("Dugme")){
				zvuci.PustiZvukDugme();
				btn.animation["DugmeAnim"].speed=1;
				btn.animation.Play("DugmeAnim");
			}
		}
		else {
			if(btn.name.Contains("Dugme")){
				btn.animation["DugmeAnim"].speed=-1;
				btn.animation["DugmeAnim"].normalizedTime=1;
				btn.animation.Play("DugmeAnim");			
			}
		}
	}
	
	private string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		Ray ray=Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit, 200.0f)) {
			return hit.transform.name;
		}
		else { return string.Empty;}
	}	
	
}

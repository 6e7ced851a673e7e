/*
 * Runs the gallery-image panel, a version of the camera panel with no live preview. Enabling it
 * shows the retake icon, hides the camera-switch button and enables MeckaCela. The capture button
 * asks Komunikacija to open the image picker. The chosen path comes back through SlikaPutanja, and
 * Ucitavam then loads the file into the Slika material and scales SlikaPrava to its aspect ratio.
 * Done opens ZadnjiMeni; Cancel and Escape restore MeckaSve and the main UI.
 */
using UnityEngine;
using System.Collections;

public class UcitavanjeSlike : MonoBehaviour {
	private string rez = string.Empty;
	public GameObject Glavna;
	public GameObject Zatamni;
	public GameObject ZadnjiMeni;
	public GameObject SlicicaTake;
	public GameObject SlicicaRetake;
	public Material Slika;
	public GameObject SlikaGame;
	public GameObject SlikaPrava;
	public GameObject SwitchCameraDugme;
	public Collider MeckaCela;
	public GameObject Komunikacija;
	public GameObject MeckaSve;
	/// <summary>
	/// Optional; every use is null-checked, so scenes without it still work.
	/// </summary>
	public GameObject Sneg;
	public SoundHolderGlavna zvuci;
	public GameObject Dugmici;
	
	void OnEnable(){
		Zatamni.SetActive(true);
		SlicicaTake.SetActive (false);
		SlicicaRetake.SetActive (true);
			SwitchCameraDugme.SetActive(false);
		MeckaCela.enabled=true;
	}
	void Start(){
		}
	IEnumerator Zavrshi(){
		
		// Undoes OnEnable's icon and switch-button changes before hiding, so shared controls are
		// left in their default state.
		SlicicaTake.SetActive(true);
		SlicicaRetake.SetActive(false);
		SwitchCameraDugme.SetActive(true);
		MeckaCela.enabled=false;
		
		ZadnjiMeni.SetActive (true);
		gameObject.SetActive (false);
		transform.parent.gameObject.SetActive (false);
		yield return null;
		
	}
	
	void Update(){
		if (Input.GetKeyUp(KeyCode.Escape)) {
			if(Application.loadedLevel==1){
				MeckaSve.transform.position=new Vector3(0,-0.43f,-10);
			}
			else if(Application.loadedLevel==2){
				MeckaSve.transform.position=new Vector3(0,-0.02f,-10);
			}
			else if(Application.loadedLevel==3){
				MeckaSve.transform.position=new Vector3(0f,-0.1513792f,-10f);
			}
			else if(Application.loadedLevel==4){
				MeckaSve.transform.position=new Vector3(0f,0.3f,-10f);
			}
			// Scale and rotation are reset for every level. Position changes only for scene
			// indices 1 to 4.
			MeckaSve.transform.localScale=new Vector3(2.2f,2.2f,1);
			MeckaSve.transform.rotation=Quaternion.Euler(0,0,0);
			SlicicaTake.SetActive(true);
			SlicicaRetake.SetActive(false);
			SwitchCameraDugme.SetActive(true);
			MeckaCela.enabled=false;
			Zatamni.SetActive(false);
			SlikaGame.SetActive(false);
			Glavna.SetActive(true);
			Dugmici.SetActive(true);
			if(Sneg!=null)
				Sneg.SetActive(true);
			
			gameObject.SetActive (false);
			transform.parent.gameObject.SetActive (false);
		}
		//detekcija dodira - nadjis gde je i ako je uspeo
		if (Input.GetMouseButtonDown(0)){
			rez= RaycastFunct(Input.mousePosition);
			if (rez != string.Empty && rez != "Zatamni"){
				AnimateButton(GameObject.Find(rez),1);
			}
		}
		if (Input.GetMouseButtonUp(0) && rez != string.Empty && rez != "Zatamni"){
			AnimateButton(GameObject.Find(rez),2);
			string rez2= RaycastFunct(Input.mousePosition);
			if (rez ==rez2){
				if(rez2=="SlikajDugme"){
					// Nothing is shown yet; an image appears only once a path arrives through
					// SlikaPutanja.
					Komunikacija.SendMessage("UcitajSliku");
					
				}
				else if( rez2 == "DoneDugme"){
					StartCoroutine(Zavrshi());
				}
				else if(rez2=="CancelDugme"){
					if(Application.loadedLevel==1){
						MeckaSve.transform.position=new Vector3(0,-0.43f,-10);
					}
					else if(Application.loadedLevel==2){
						MeckaSve.transform.position=new Vector3(0,-0.02f,-10);
					}
					else if(Application.loadedLevel==3){
						MeckaSve.transform.position=new Vector3(0f,-0.1513792f,-10f);
					}
					else if(Application.loadedLevel==4){
						MeckaSve.transform.position=new Vector3(0f,0.3f,-10f);
					}
					MeckaSve.transform.localScale=new Vector3(2.2f,2.2f,1);
					MeckaSve.transform.rotation=Quaternion.Euler(0,0,0);
					SlicicaTake.SetActive(true);
					SlicicaRetake.SetActive(false);
					SwitchCameraDugme.SetActive(true);
					MeckaCela.enabled=false;
					Zatamni.SetActive(false);
					SlikaGame.SetActive(false);
					Glavna.SetActive(true);
					Dugmici.SetActive(true);
					if(Sneg!=null)
					Sneg.SetActive(true);
					gameObject.SetActive (false);
					transform.parent.gameObject.SetActive (false);
				}
			}
		}
	}
	public void SlikaPutanja(string path){
		StartCoroutine(Ucitavam(path));
		}
	IEnumerator Ucitavam(string path){
		// The 4x4 size is a placeholder; LoadImageIntoTexture resizes the texture to the loaded
		// image. A 3000x4000 photo gives an x scale of 3000*18/4000 = 13.5.
		Texture2D teks= new Texture2D(4,4,TextureFormat.ARGB32,false);
		WWW www= new WWW("file:///"+path);
		yield return www;
		// On a load error, the texture, the scale and the shown image all stay as they were.
		if (!string.IsNullOrEmpty(www.error)){
		}
		else{
			 www.LoadImageIntoTexture(teks);
			SlikaPrava.transform.localScale=new Vector3(teks.width*18.0f/teks.height, SlikaPrava.transform.localScale.y, SlikaPrava.transform.localScale.z);
				SlikaGame.SetActive(true);
				Slika.mainTexture = teks;
			
				}
		// The request is disposed in both branches, once the texture has been filled.
		www.Dispose();
		
		}
	/// <summary>
	/// Press plays DugmeAnim forward with a click sound; release plays it backward from its end.
	/// Only names containing "Dugme" react.
	/// </summary>
	private void AnimateButton(GameObject btn,int Onoff){
		if (Onoff==1){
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
	
	/// <summary>
	/// Gives the name of the first collider within 200 units of the tap ray, or an empty string
	/// when nothing is hit.
	/// </summary>
	private string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		Ray ray=Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f);
		if (Physics.Raycast(ray, out hit, 200.0f)) {
			return hit.transform.name;
		}
		else { return string.Empty;}
	}
}

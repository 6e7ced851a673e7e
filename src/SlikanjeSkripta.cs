/*
 * Runs the live camera capture panel. Enabling it resets the take/retake icons, shows the Zatamni
 * overlay, enables MeckaCela and starts StartCamera. StartCamera puts a WebCamTexture on the Slika
 * material and widens SlikaPrava to match the frame's aspect ratio. Taps toggle the feed, switch
 * cameras, finish into ZadnjiMeni, or cancel. Cancel and Escape both stop the camera and put
 * MeckaSve back at its per-level pose.
 */
using UnityEngine;
using System.Collections;

public class SlikanjeSkripta : MonoBehaviour {
	private string rez = string.Empty;
	public GameObject Glavna;
	public GameObject Zatamni;
	public GameObject SlikaPrava;
	public GameObject Dugmici;
	public GameObject ZadnjiMeni;
	public GameObject SlicicaTake;
	public GameObject SlicicaRetake;
	public Material Slika;
	public GameObject SlikaGame;
	public GameObject SwitchCameraDugme;
	/// <summary>
	/// True only while the WebCamTexture is playing. Checking it keeps Stop from being called twice
	/// and tells the capture button whether to freeze or restart.
	/// </summary>
	private bool KameraAktivna;
	private WebCamTexture TeksturaKamera;
	/// <summary>
	/// Index into WebCamTexture.devices; the switch button toggles it between 0 and 1.
	/// </summary>
	private int red_brojKamere=0;
	public string deviceName=null;
	public Collider MeckaCela;
	public GameObject MeckaSve;
	public SoundHolderGlavna zvuci;

	void OnEnable(){
		SlicicaTake.SetActive (true);
		SlicicaRetake.SetActive (false);
		Zatamni.SetActive(true);
		MeckaCela.enabled = true;
		StartCoroutine (StartCamera ());
		}
	IEnumerator StartCamera(){
		WebCamDevice[] camDevices=WebCamTexture.devices;
		try{
			Resources.UnloadUnusedAssets();
			if (WebCamTexture.devices != null) {
				// With no camera, camDevices[0] throws. The catch then logs the error and ends the
				// coroutine before any texture is created.
				deviceName = camDevices[red_brojKamere].name;
				}
			if (camDevices.Length < 2){
				// The switch button is hidden when fewer than two devices exist, so index 1 is
				// only reachable with two or more cameras.
				SwitchCameraDugme.SetActive(false);
				}
			// Screen resolution is only a requested size; the device may deliver another, which is
			// why the scaling below waits for real dimensions.
			TeksturaKamera= new WebCamTexture(deviceName, Screen.currentResolution.width, Screen.currentResolution.height);
			SlikaGame.SetActive(true);
			TeksturaKamera.Play ();
			KameraAktivna = true;
			Slika.mainTexture = TeksturaKamera;
			}
		catch(System.Exception er){
			Debug.Log(er.ToString ());
			yield break;
			}
		// The texture reports a small size until frames arrive, so this polls every two frames
		// until its height is at least 50. A 1280x720 feed then sets SlikaPrava's x scale to
		// 1280*18/720 = 32.
		while (TeksturaKamera.height<50) {
			yield return null;
			yield return null;
			}
			SlikaPrava.transform.localScale=new Vector3(TeksturaKamera.width*18.0f/TeksturaKamera.height, SlikaPrava.transform.localScale.y, SlikaPrava.transform.localScale.z);
		
		}
	IEnumerator ZavrshiSlikanje(){
		if (KameraAktivna) {
			KameraAktivna=false;
			TeksturaKamera.Stop();
			}
		MeckaCela.enabled=false;

		// ZadnjiMeni is shown before this panel hides. Deactivating this object stops its
		// coroutines, so the code after the yield never resumes.
		ZadnjiMeni.SetActive (true);
		gameObject.SetActive (false);
		transform.parent.gameObject.SetActive (false);
		yield return null;

		}
	void Update(){
		if (Input.GetKeyUp(KeyCode.Escape)) {
			if (KameraAktivna) {
				KameraAktivna=false;
				TeksturaKamera.Stop();
				}
			// The loaded scene index picks MeckaSve's resting position. Any index other than 1 to
			// 4 leaves the position alone, but scale and rotation are reset for every level.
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
			SlikaGame.SetActive(false);
			Glavna.SetActive(true);
			Zatamni.SetActive(false);
			
			MeckaCela.enabled=false;
			Dugmici.SetActive(true);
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
				// The first tap stops the feed and shows the retake icon. Tapping again with the
				// feed stopped restores the take icon and restarts the camera.
				if(rez2=="SlikajDugme"){
					if(KameraAktivna){
						TeksturaKamera.Stop();
						KameraAktivna=false;
						SlicicaTake.SetActive(false);
						SlicicaRetake.SetActive(true);
					}
					else{
				SlicicaTake.SetActive(true);
				SlicicaRetake.SetActive(false);
						StartCoroutine(StartCamera ());
					}
				}
				else if( rez2 == "DoneDugme"){
					StartCoroutine(ZavrshiSlikanje());
					}
				else if(rez2=="CancelDugme"){
					// Cancel repeats the Escape reset above step for step.
					if (KameraAktivna) {
						KameraAktivna=false;
						TeksturaKamera.Stop();
						}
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
					SlikaGame.SetActive(false);
					Glavna.SetActive(true);
					Zatamni.SetActive(false);

					MeckaCela.enabled=false;
					Dugmici.SetActive(true);
					gameObject.SetActive (false);
					transform.parent.gameObject.SetActive (false);
					}
				else if(rez2=="PromeniKameruDugme"){
					TeksturaKamera.Stop();
					SlicicaTake.SetActive(true);
					SlicicaRetake.SetActive(false);
					// Toggles 0 to 1 or 1 to 0, then restarts the feed on the chosen device. The
					// old texture is stopped first.
					if(red_brojKamere==0){red_brojKamere=1;}else{red_brojKamere=0;}
					StartCoroutine(StartCamera());
					}
				}
			}
	}
	/// <summary>
	/// On press, names containing "Dugme" play a click sound and run DugmeAnim forward. On release,
	/// the clip runs backward from its end (speed -1, normalizedTime 1), so the button springs
	/// back.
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
	/// Returns the name of the first collider hit within 200 units, or an empty string when nothing
	/// is hit. Update treats the empty string as no target.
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

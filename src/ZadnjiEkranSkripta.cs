/*
 * Runs the final screen each time it is enabled. OnEnable makes sure the photo folder exists and
 * starts Slikaj. Slikaj picks the next unused file number, captures a screenshot, waits for the
 * file, loads it into mat_slike and sizes the picture to its aspect ratio. It then hides scene
 * objects, resets MeckaFinal, plays a sound and shows either child 0 or the rate dialog. Update
 * handles Escape and pointer presses. It animates the buttons and, on release, sends actions with
 * the file path to Komunikacija, goes home or restores the dress-up view.
 */
using UnityEngine;
using System.Collections;
using System.IO;

public class ZadnjiEkranSkripta : MonoBehaviour {
		private GameObject Zatamni;
		
		public GameObject Glavna;
		public GameObject Zavesa;
		public GameObject Komunikacija;
		public GameObject Dugmici;
		private GameObject MeckaCela;
		private GameObject KameraSlika;
	
		
		public Material mat_slike;
		public GameObject slika;
		public GameObject tabla;
	
		public SoundHolderGlavna zvuci;
	
		private string putanja = string.Empty;
		private string rez = string.Empty;
	
	    public GameObject Rate_Dijalog;
	
		// Use this for initialization
		void OnEnable () {
		
			// Screenshots go into this folder under persistentDataPath; the folder is created on
			// first use.
			if(!Directory.Exists(Application.persistentDataPath + "/HipHopDressUp")){
	                Directory.CreateDirectory(Application.persistentDataPath + "/HipHopDressUp");
	        }
		StartCoroutine (Slikaj());
		
		}
		
		IEnumerator Slikaj(){
			// Dugmici stays hidden until Escape or restart in Update shows it again.
			Dugmici.SetActive(false);
	
	        
	        
	        
	        int brojka;
	        // Numbering continues from the saved brojka; with no key it starts at 0, so the first
	        // file is number 1.
	        if(PlayerPrefs.HasKey("brojka")){
	            
	            brojka = PlayerPrefs.GetInt("brojka");
	
	        }else{
	            brojka = 0;
	        }
	
	        brojka = brojka + 1;
	
	
	        // Skips numbers whose file already exists: a saved 4 with Photo05.png present gives 6.
	        // Names are Photo0 plus the number, so 12 becomes Photo012.png.
	        while(File.Exists(Application.persistentDataPath + "/HipHopDressUp/Photo0" + brojka.ToString() + ".png")){
	            brojka = brojka + 1;
	        }
	
	
	        // Saved before the capture, so the next screenshot gets a new number.
	        PlayerPrefs.SetInt("brojka", brojka);
	
	        putanja = Application.persistentDataPath + "/HipHopDressUp/Photo0" + brojka.ToString() + ".png";
            
			print (putanja);
	        
			yield return new WaitForFixedUpdate();
			
			Resources.UnloadUnusedAssets();
			
	        // superSize 2 doubles the resolution on screens under 800 pixels wide; a 480x800
	        // screen is saved as 960x1600.
	        if(Screen.width < 800){
			Application.CaptureScreenshot("/HipHopDressUp/Photo0" + brojka.ToString() + ".png",2);
			}else{
			Application.CaptureScreenshot("/HipHopDressUp/Photo0" + brojka.ToString() + ".png",1);
			}
	              
				  
			  
			  // Polls every two frames, with no time limit, until the file at putanja exists.
			  while(!File.Exists(putanja)){
				  yield return null;
				  yield return null;
			  }
			
			  yield return new WaitForSeconds(0.5f);
				print("Kreirao sliku");
			  
			 	 Texture2D tex = null;
		        
		        if(File.Exists(putanja)){
		            byte[] fileData = File.ReadAllBytes (putanja);
		            // The 2x2 size is a placeholder; LoadImage resizes the texture to the PNG's
		            // size.
		            tex = new Texture2D (2, 2, TextureFormat.RGB24, false);
		            tex.LoadImage (fileData);
		
		            int sirina = tex.width;
		            int visina = tex.height;
		            // The aspect ratio sets the widths: 1280x720 gives 1.78, so slika becomes 12
		            // by 6.75 and tabla 1.78 by 1.
		            float odnos = (float)sirina / visina;
		            print("odnos : " + odnos);
		            slika.transform.localScale = new Vector3(6.75f * odnos, 6.75f, 0.1f);
		            print("s : " + sirina + " v : " + visina);
		            tabla.transform.localScale = new Vector3(1f * odnos, 1f, 1f);
		
		            mat_slike.mainTexture = tex;
		        }else{
					print("ne postoji putanja if (File.Exists(put))     {");
		            slika.SetActive(false);
		            
		        }
			
			
			// GameObject.Find only returns active objects, so each one is looked up before it is
			// hidden; the stored MeckaCela reference lets Update show it again.
			Zatamni = GameObject.Find("Zatamni");
			if(Zatamni != null){
				Zatamni.SetActive(false);
			}
			
			MeckaCela = GameObject.Find("MeckaFinal");
			if(MeckaCela != null){
				MeckaCela.SetActive(false);
				
				// Positions are set for scene indices 1 to 4 only; other scenes keep the current
				// position, and every scene gets scale 2.2 and zero rotation.
				if(Application.loadedLevel == 1){
					MeckaCela.transform.position = new Vector3(0f, -0.43f, -10f);
				}else if(Application.loadedLevel == 2){
					MeckaCela.transform.position = new Vector3(0f, -0.02f, -10f);
				}else if(Application.loadedLevel == 3){
					MeckaCela.transform.position = new Vector3(0f, -0.1513792f, -10f);
				}else if(Application.loadedLevel == 4){
					MeckaCela.transform.position = new Vector3(0f, 0.3f, -10f);
				}
				
				MeckaCela.transform.localScale = new Vector3(2.2f, 2.2f, 1f);
				MeckaCela.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
			}
	
			
			KameraSlika = GameObject.Find("SlikaKamera");
			if(KameraSlika != null){
				KameraSlika.SetActive(false);
			}
			
			print ("Ugasio kameru i zatamni");
			
			zvuci.PustiSlikaj();
			
			// A missing paljenje reads as 0. Below 4, or once rateovao exists, DrugeReklame is
			// sent here and child 0 is shown after the wait; otherwise Rate_Dijalog is shown
			// instead.
			if(PlayerPrefs.GetInt("paljenje") < 4){
	       		Komunikacija.SendMessage("DrugeReklame");
	   		}else if(PlayerPrefs.HasKey("rateovao")){
	       		Komunikacija.SendMessage("DrugeReklame");
			}
			
	       yield return new WaitForSeconds(0.5f);
	        
	        if(PlayerPrefs.GetInt("paljenje") < 4){
	            transform.GetChild(0).gameObject.SetActive(true);
	        }
	        else if(PlayerPrefs.HasKey("rateovao"))
	        {
	            transform.GetChild(0).gameObject.SetActive(true);
	        }
	        else
	        {
	            Rate_Dijalog.SetActive(true);
	        }
		}
		
		// Update is called once per frame
		void Update () {
			// Escape restores the dress-up view and disables this object; enabling it again runs
			// OnEnable and takes a new screenshot.
			if(Input.GetKeyUp(KeyCode.Escape))
			{
				Glavna.SetActive(true);
				
				Dugmici.SetActive(true);
				transform.GetChild(0).gameObject.SetActive(false);
                if (MeckaCela != null)
                {
                    MeckaCela.SetActive(true);
                }
				
				gameObject.SetActive(false);
			}
			
			
			// rez from the press is kept until release; misses and Zatamni are ignored.
			if(Input.GetMouseButtonDown(0))
	        {
	            rez = RaycastFunct(Input.mousePosition);
	
	            if(rez != string.Empty && rez != "Zatamni")
	            {
	                AnimateButton(GameObject.Find(rez), 1);
	            }
	        }
	        if(Input.GetMouseButtonUp(0))
	        {
	            if(rez != string.Empty && rez != "Zatamni")
	            {
	                AnimateButton(GameObject.Find(rez), 2);
	
	                string rez_end = RaycastFunct(Input.mousePosition);
	                // An action fires only when the release lands on the same object as the press;
	                // the share-type buttons pass the saved file path to Komunikacija.
	                if(rez == rez_end)
	                {
	                    if(rez_end == "Dugme1Facebook")
	                    {
	                        Komunikacija.SendMessage("Facebook",  putanja);
	                    }
	                    else if(rez_end == "Dugme2Wallpaper")
	                    {
	                       Komunikacija.SendMessage("Wallpaper", putanja);
	                    }
	                    else if(rez_end == "Dugme3SaveToSD")
	                    {
	                        Komunikacija.SendMessage("SaveToSD", putanja);
	                    }
	                    else if(rez_end == "Dugme4Share")
	                    {
	                        Komunikacija.SendMessage("Share", putanja);
	                    }
	                    else if(rez_end == "Dugme5HomeZadnji")
	                    {
	                        // NaPocetak shows the curtain, waits one second, then loads scene 0.
	                        StartCoroutine(NaPocetak());
	                        zvuci.Zavesa();
	                    }
	                    else if(rez_end == "Dugme6Restart")
	                    {
	                        // Runs the same restore steps as Escape.
	                        Glavna.SetActive(true);
	               			Dugmici.SetActive(true);
	               			transform.GetChild(0).gameObject.SetActive(false);
	                        if(MeckaCela != null){
								MeckaCela.SetActive(true);
							}
	               			
	               			gameObject.SetActive(false);
	                    }
	                }
	            }
	        }
		}
		
		IEnumerator NaPocetak(){
			Zavesa.SetActive(true);
			
			yield return new WaitForSeconds(1f);
			
			Application.LoadLevel(0);
		}
		
		/// <summary>
		/// Only names containing Dugme animate. Onoff 1 plays DugmeAnim forward with a click sound,
		/// which Home buttons skip; any other value plays it backward from its end at speed -1.
		/// </summary>
		private void AnimateButton(GameObject btn, int Onoff){
			if(Onoff == 1){
				
				if(btn.name.Contains("Dugme")){
					
					btn.animation["DugmeAnim"].speed = 1f;
					btn.animation.Play("DugmeAnim");
					
					if(btn.name.Contains("Home") == false){
						zvuci.PustiZvukDugme();
					}
				}
				
				
			}else{
								
				if(btn.name.Contains("Dugme")){
					
					btn.animation["DugmeAnim"].speed = -1f;
					btn.animation["DugmeAnim"].normalizedTime = 1f;
					btn.animation.Play("DugmeAnim");
				}
				
			}
			
		}
		
		private string RaycastFunct(Vector3 tach){
	        RaycastHit hit;
	        // Returns the hit object's name within 200 units, or an empty string; callers look the
	        // object up again by that name with GameObject.Find.
	        Ray ray = Camera.main.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
	        if (Physics.Raycast(ray, out hit, 200f)){
	            return hit.transform.name;
	        }
	        return string.Empty;
	    }
}

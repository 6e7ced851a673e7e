/*
 * Photo-choice menu: a press is raycast and its button animated. A release on the same object
 * opens the picture-loading or picture-taking panel, or closes back to the main screen, and Escape
 * also returns to the main screen.
 */
using UnityEngine;

public class MenuChoose : MonoBehaviour {
	public GameObject SlikajSe;
	public GameObject Glavna;
	public GameObject UcitajSliku;
	public GameObject MeniSlikanjeUcitavanje;
	public GameObject Komunikacija;
	public SoundHolderGlavna zvuci;
	public GameObject Dugmici;
	
	string rez = string.Empty;
	// Use this for initialization
	void Start () {
	
	}
	void OnEnable(){
	}
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyUp(KeyCode.Escape)){
				Glavna.SetActive(true);
				gameObject.SetActive(false);
				Dugmici.SetActive(true);
				
									}

		if(Input.GetMouseButtonDown(0))
		{
			rez = RaycastFunct(Input.mousePosition);
			
			if(rez != string.Empty)
			{
				AnimateButton(GameObject.Find(rez),1);
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{	
			// Releases after a press on nothing or on Zatamni do nothing. The button animation
			// reverses even if the finger slid off, but an action needs rez to equal rez2.
			if(rez != string.Empty && rez != "Zatamni"){
				AnimateButton(GameObject.Find(rez),2);				
			
			string rez2 = RaycastFunct(Input.mousePosition);
			
			if(rez==rez2)
			{
			
			if(rez2 == "DugmeUcitajSliku") {
						MeniSlikanjeUcitavanje.SetActive(true);
						UcitajSliku.SetActive(true);
						gameObject.SetActive(false);
						// SendMessage with default options requires some component on Komunikacija
						// to have a method named UcitajSliku.
						Komunikacija.SendMessage("UcitajSliku");
				
			}else if(rez2 == "DugmeSlikajSe") {
					MeniSlikanjeUcitavanje.SetActive(true);
					SlikajSe.SetActive(true);
					gameObject.SetActive(false);
				
			}else if(rez2 == "DugmeZatvoriProzor") {
					Glavna.SetActive(true);
					Dugmici.SetActive(true);
					gameObject.SetActive(false);
			}
			
			}
			

			}
		}
	
	}
	
	void AnimateButton(GameObject btn, int Onoff)
	{
		if(Onoff == 1){
			
			if(btn.name.Contains("Dugme"))
			{
			zvuci.PustiZvukDugme();
			btn.animation["DugmeAnim"].speed = 1.0f;
			btn.animation.Play("DugmeAnim");}
		}else
		{
			if(btn.name.Contains("Dugme"))
			{
			btn.animation["DugmeAnim"].speed = -1.0f;
			btn.animation["DugmeAnim"].normalizedTime = 1.0f;
			btn.animation.Play("DugmeAnim");
			}
			
		}
	}
	string RaycastFunct(Vector3 tach)
	{
		
		RaycastHit hit;
		// Returns the name of the first object within 200 units under the screen point, or an
		// empty string.
		var ray = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f);
		if (Physics.Raycast(ray,out hit,200))
		{
			return hit.transform.name;
		}
		return string.Empty;
		
	}
	
}

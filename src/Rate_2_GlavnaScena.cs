/*
 * Runs a second rating panel with the same rule: a button acts only when press and release raycast
 * to the same name. Yes sends "Oceni" to Komunikacija and then closes. No, back and Escape only
 * close. Outside scene 0, closing also sends "DrugeReklame" and shows Zadnja_Tabla.
 */
using UnityEngine;

public class Rate_2_GlavnaScena : MonoBehaviour {
	
	
	public GameObject Zadnja_Tabla;
	
	public GameObject Komunikacija;
	
	string rez = string.Empty;
	
	void OnEnable()
	{
	}
	
	void Update () {
		
		
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			
			SacuvajIZatvori();
	
		}
		
		
		if(Input.GetMouseButtonDown(0)) 
		{			
			
			rez = RaycastFunct(Input.mousePosition);
		
			if (rez != string.Empty)
			{
				
				AnimateButton(GameObject.Find(rez),1);
				
			}
		}
		
		
		if(Input.GetMouseButtonUp(0) && rez != string.Empty && rez != "Zatamni") {
			
	
			AnimateButton(GameObject.Find(rez),2);
			
			string rez2 = RaycastFunct(Input.mousePosition);
		
			if (rez == rez2)
			{
				
				
			if (rez2 == "DugmeRate_2_Back")
			{
				SacuvajIZatvori();
			}
			else
				if (rez2 == "DugmeYesRate")
				{
			
					// The message goes out while the panel is still active, and the panel
					// deactivates itself right after.
					Komunikacija.SendMessage("Oceni");
					SacuvajIZatvori();
				
					
				}
			else
			if (rez2 == "DugmeNoRate")
				{
			
					SacuvajIZatvori();
					
					
					
				}
			
			}
		}
		
		
	}
	
	
	void SacuvajIZatvori()
	{
		
		if (Application.loadedLevel != 0)
		{
			Komunikacija.SendMessage("DrugeReklame");
			Zadnja_Tabla.SetActive(true);
		}
		
		gameObject.SetActive(false);
		
	}
	
	
	
	
	
	
	
	
	void AnimateButton(GameObject btn, int Onoff)
	{
		
		if (Onoff == 1)
		{
		}
		else
		{
		}
	}
	
	
	string RaycastFunct (Vector3 tach)
	{
			
			Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f);
		
			RaycastHit hit;
				
	 		if (Physics.Raycast (ray, out hit, 200)) 
			{
				 return hit.transform.name;	
			}
			else
			{
				return string.Empty;
			}
		
	}	
	
}

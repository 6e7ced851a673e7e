/*
 * Runs a rating panel whose buttons are found by raycasting from the mouse to a collider and
 * reading its object name. A button acts only when press and release hit the same name. The happy
 * face swaps this panel for Rate_Drugi_Deo. Back, neutral, sad and Escape all close the panel
 * through SacuvajIZatvori.
 */
using UnityEngine;

public class RateGlavnaScena : MonoBehaviour {
	
	
	public GameObject Rate_Drugi_Deo;
	public GameObject Zadnja_Tabla;
	
	public GameObject Komunikacija;
	
	string rez = string.Empty;
	
	void OnEnable()
	{
		// The flag is stored as soon as the panel appears, before the player picks anything.
		PlayerPrefs.SetInt("rateovao",1);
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
		
		
		// Hits on "Zatamni" never act, and releasing over a different object cancels the press.
		if(Input.GetMouseButtonUp(0) && rez != string.Empty && rez != "Zatamni") {
			
	
			AnimateButton(GameObject.Find(rez),2);
			
			string rez2 = RaycastFunct(Input.mousePosition);
		
			if (rez == rez2)
			{
				
				
			if (rez2 == "DugmeRateBack")
			{
				SacuvajIZatvori();
			}
			else
				if (rez2 == "DugmeSrecniSmajli")
				{
			
					Rate_Drugi_Deo.SetActive(true);
					gameObject.SetActive(false);
				
					
				}
			else
			if (rez2 == "DugmeRavnodusniSmajli")
				{
			
					SacuvajIZatvori();
					
					
					
				}
				else
				if (rez2 == "DugmeTuzniSmajli")
				{
			
					SacuvajIZatvori();
					
				}
				
				
			}
		}
		
		
	}
	
	
	void SacuvajIZatvori()
	{
		
		// Outside scene index 0, closing also sends "DrugeReklame" and shows Zadnja_Tabla.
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
			
			// The ray reaches 200 units and yields the hit object's name, or an empty string on a
			// miss.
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

/*
 * Cycles the background through textures Resources/Pozadine/1 to 3, set on the PozadinaMat asset,
 * and enables one decoration group: 1 turns on PozadinaDodaciUlica, 2 PozadinaDodaciJesen, 3
 * PozadinaDodaciZima.
 */
using UnityEngine;

public class PromeniPozadinu : MonoBehaviour {
	public Material PozadinaMat;
	public GameObject PozadinaDodaciZima;
	public GameObject PozadinaDodaciJesen;
	public GameObject PozadinaDodaciUlica;
	
	int red_broj;
	
	// Use this for initialization
	void Start () {
		// red_broj starts at 0, so the first call shows background 1.
		Promeni(false);
	}
	
	
	
	public void Promeni (bool shuffle) {
		
		if(shuffle == false){
			
			red_broj = red_broj +  1;
			
			if(red_broj > 3){
				red_broj = 1;
			}
			
		}else{
				
			// Range(1,4) yields 1, 2 or 3.
			red_broj = UnityEngine.Random.Range(1,4);
		}
		
		
		if(red_broj == 2){
			PozadinaDodaciZima.SetActive(false);
			PozadinaDodaciJesen.SetActive(true);
			PozadinaDodaciUlica.SetActive(false);
		}
		else if(red_broj == 3){
			PozadinaDodaciZima.SetActive(true);
			PozadinaDodaciJesen.SetActive(false);
			PozadinaDodaciUlica.SetActive(false);
		}
		else if(red_broj == 1){
			PozadinaDodaciZima.SetActive(false);
			PozadinaDodaciJesen.SetActive(false);
			PozadinaDodaciUlica.SetActive(true);
		}
		else{
			PozadinaDodaciZima.SetActive(false);
			PozadinaDodaciJesen.SetActive(false);
			PozadinaDodaciUlica.SetActive(false);
		}
			
			
		// Changing the Material asset affects every renderer that shares it; UnloadUnusedAssets
		// then frees the previous texture if nothing else references it.
		PozadinaMat.mainTexture = Resources.Load("Pozadine/" + red_broj.ToString()) as Texture;
		Resources.UnloadUnusedAssets();
	    
		
	}
}

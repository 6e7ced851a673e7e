/*
 * Loads starting textures for parts 0 to 6 from DELOVI/<folder>/<scene index>/<pocetni_niz entry>.
 * Promeni then steps or randomizes one part's counter and loads the texture with that number.
 */
using UnityEngine;

public class MenjajTeksturu2 : MonoBehaviour {

	public Material[] DeloviMat;
	public Texture2D Prazna;
	string[] FolderPaths = {"Kape/","Naocare/","Bluze/","Suknje/","Cipele/","Dukserice/","Kajle/","Rukavi/"};
	
	public int brojTextura = 10;
	int r_b_scene = 1;
	
	int[] pocetni_niz = {20, 13, 18, 15, 12, 15, 13}; 

	private int brojacMin;
	private int brojacMax;
	private int[] brojac;
	
	public static bool Musko = false;
	void Start () {
		Pocetak();

		brojac = new int[7];
		brojac[0] = 11; brojac[1] = 11; brojac[2] = 11; brojac[3] = 11; brojac[4] = 11; brojac[5] = 11; brojac[6] = 11; 
		brojacMin = 11;
		brojacMax = 20;
			
	}
	
	void Pocetak()
	{
	r_b_scene = Application.loadedLevel;
	for(int i = 0; i < 7; i++){
	DeloviMat[i].mainTexture = Resources.Load("DELOVI/"+FolderPaths[i] + r_b_scene + "/" + pocetni_niz[i])as Texture;}
	
	}
	
	public void Promeni(int Deo,bool Shuffle)
	{
		if (!Shuffle)
		{
		brojac[Deo]++;
		// Stepping runs 11..20, shows Prazna at 21, then wraps to 11 at 22; random picks use
		// Random.Range(11, 21), so they never land on the blank.
		if(brojac[Deo] > brojacMax+1)
		{
		brojac[Deo] = brojacMin;
		}
		}
		else {
		brojac[Deo] = Random.Range(brojacMin,brojacMax+1);
		}
		if(brojac[Deo] <=brojacMax)
		DeloviMat[Deo].mainTexture = Resources.Load("DELOVI/"+FolderPaths[Deo] + r_b_scene + "/" + brojac[Deo])as Texture;
		else DeloviMat[Deo].mainTexture = Prazna;
		
		Resources.UnloadUnusedAssets();
	}
	
}

/*
 * Holds the materials GlavnaSkripta4 changes. Start loads parts 0 to 6 from DELOVI/<folder>/<scene
 * index>/<pocetni_niz entry>. Promeni steps a part's counter or picks one at random and loads the
 * matching texture.
 */
using UnityEngine;

public class MenjajTeksturu4 : MonoBehaviour {

	public Material[] DeloviMat;
	public Texture2D Prazna;
	string[] FolderPaths = {"Kape/","Naocare/","Bluze/","Suknje/","Cipele/","Dukserice/","Kajle/","Rukavi/"};
	
	public int brojTextura = 10;
	int r_b_scene = 1;
	
	//    								 Shapka Zmaj   Majica   Pantske Patike Duksa Kajle
	int[] pocetni_niz = {34, 39, 36, 38, 33, 31, 35}; 

	private int brojacMin;
	private int brojacMax;
	private int[] brojac;
	
	public static bool Musko = false;
	void Start () {
		Pocetak();
		brojac = new int[8];
		// Counters start at 31 whatever pocetni_niz showed, so the first step on a part loads 32.
		brojac[0] = 31; brojac[1] = 31; brojac[2] = 31; brojac[3] = 31; brojac[4] = 31; brojac[5] = 31; brojac[6] = 31; brojac[7] = 31;
		brojacMin = 31;
		brojacMax = 40;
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
		// Stepping runs 31..40, shows Prazna at 41 and wraps to 31 at 42; random picks stay in
		// 31..40.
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

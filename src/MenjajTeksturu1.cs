/*
 * Swaps textures on per-part materials, loading each from DELOVI/<folder>/<scene index>/<number>.
 * Start shows Prazna on slot 0 and pocetni_niz textures on slots 1 to 6. Promeni then steps 1..10,
 * shows Prazna at 11 and wraps to 1, or picks 1..10 at random; slot 6 never shows the blank and
 * goes from 10 straight back to 1.
 */
using UnityEngine;

public class MenjajTeksturu1 : MonoBehaviour {

	public Material[] DeloviMat;
	public Texture2D Prazna;
	string[] FolderPaths = {"Kape/","Naocare/","Suknje/","Cipele/","Dukserice/","Kajle/","Kosa/","Rukavi/"};
	
	public int brojTextura = 10;
	int r_b_scene = 1;
	
	int[] pocetni_niz = {-1, 7, 6, 1, 9, 1, 7}; 

	private int brojacMin;
	private int brojacMax;
	private int[] brojac;
	
	public static bool Musko = false;
	public PromeniDodaotke ZenskiDodaci;
	void Start () {
		Pocetak();

		// Counters start at 1 whatever texture pocetni_niz put on screen, so the first step on any
		// part loads 2.
		brojac = new int[8];
		brojac[0] = 1; brojac[1] = 1; brojac[2] = 1; brojac[3] = 1; brojac[4] = 1; brojac[5] = 1; brojac[6] = 1; brojac[7] = 1;
		brojacMin = 1;
		brojacMax = 10;
	}
	
	void Pocetak()
	{
	r_b_scene = Application.loadedLevel;
	DeloviMat[0].mainTexture = Prazna;
	for(int i = 1; i < 7; i++){
	DeloviMat[i].mainTexture = Resources.Load("DELOVI/"+FolderPaths[i] + r_b_scene + "/" + pocetni_niz[i])as Texture;}
	ZenskiDodaci.red_broj = 9;
	ZenskiDodaci.Promeni_start(false);
	}
	
	public void Promeni(int Deo,bool Shuffle)
	{
		if (!Shuffle)
		{
		brojac[Deo]++;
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
		else 
			if (Deo!=6) DeloviMat[Deo].mainTexture = Prazna;
			else {brojac[Deo] = brojacMin;
		DeloviMat[Deo].mainTexture = Resources.Load("DELOVI/"+FolderPaths[Deo] + r_b_scene + "/" + brojac[Deo])as Texture;}
			
		Resources.UnloadUnusedAssets();
	}
	
}

/*
 * Loads starting textures for parts 0 to 6, sets ZenskiDodaci.red_broj to 3 and calls its
 * Promeni_start(false). Promeni then steps or randomizes one part's counter in 21..30 and loads
 * the texture from DELOVI/<folder>/<scene index>/<number>.
 */
using UnityEngine;

public class MenjajTeksturu3 : MonoBehaviour {

	public Material[] DeloviMat;
	public Texture2D Prazna;
	string[] FolderPaths = {"Kape/","Naocare/","Kosa/","Suknje/","Cipele/","Dukserice/","Kajle/","Rukavi/"};
	
	public int brojTextura = 10;
	int r_b_scene = 1;
	
	int[] pocetni_niz = {27, 30, 25, 29, 30, 27, 28}; 

	private int brojacMin;
	private int brojacMax;
	private int[] brojac;
	
	public static bool Musko = false;
    public PromeniDodaotke ZenskiDodaci;
	void Start () {
		Pocetak();
		brojac = new int[7];
		brojac[0] = 21; brojac[1] = 21; brojac[2] = 21; brojac[3] = 21; brojac[4] = 21; brojac[5] = 21; brojac[6] = 21; 
		brojacMin = 21;
		brojacMax = 30;
	}
	
	void Pocetak()
	{
	r_b_scene = Application.loadedLevel;
	for(int i = 0; i < 7; i++){
	DeloviMat[i].mainTexture = Resources.Load("DELOVI/"+FolderPaths[i] + r_b_scene + "/" + pocetni_niz[i])as Texture;}
    ZenskiDodaci.red_broj = 3;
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
		// After 30 comes 31, which shows Prazna, and 32 wraps to 21. Part 2 (Kosa) is the
		// exception: it resets to 21 at once and never goes blank.
		if(brojac[Deo] <=brojacMax)
		DeloviMat[Deo].mainTexture = Resources.Load("DELOVI/"+FolderPaths[Deo] + r_b_scene + "/" + brojac[Deo])as Texture;
		else 		if (Deo!=2) DeloviMat[Deo].mainTexture = Prazna;
		else {brojac[Deo] = brojacMin;
		DeloviMat[Deo].mainTexture = Resources.Load("DELOVI/"+FolderPaths[Deo] + r_b_scene + "/" + brojac[Deo])as Texture;}
		Resources.UnloadUnusedAssets();
	}
	
}

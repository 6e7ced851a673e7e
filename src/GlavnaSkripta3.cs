/*
 * Runs a dress-up screen: each left-button press is raycast to get the hit object's name, which
 * animates and sounds the button, and on release that name chooses an action in Promene (change a
 * clothing slot, accessories or background with particles and sound, shuffle, open menus, or
 * leave). Pressing one of eight category buttons also starts a vertical drag of
 * obj_koji_se_pomera; release gives it a speed and target, and later frames ease it to one of the
 * rest heights 0, 3.2, 6.4 or 9.7. The press, hold and release branches of Update share state only
 * through fields, so the press frame must set rez, vreme and the start positions before release
 * reads them.
 */
using UnityEngine;
using System.Collections;

public class GlavnaSkripta3 : MonoBehaviour {

public GameObject Dugmici;	
public ParticleSystem[] Efekti;
/// <summary>
/// Name of the object hit by the last press, or empty when the press hit nothing; release handling
/// compares against it.
/// </summary>
string rez = string.Empty;
public GameObject Dodaci,ZadnjiMeni,MenuChoose,Zavesa;
	
public  MenjajTeksturu3 Menjaj;
public PromeniPozadinu MenjajPozadinu;
public PromeniDodaotke MenjajDodatke;
public SoundHolderGlavna zvuci;
/// <summary>
/// Largest vertical world-space pointer travel for which a release on a category button still
/// counts as a tap.
/// </summary>
float granica_za_klik= 1.0f;
Vector3 pocetna_pozicija_misa,trenutna_pozicija_misa,pocetna_pozicija_objekta_koji_se_pomera,trenutna_pozicija_objekta_koji_se_pomera,krajnja_pozicija_objekta_koji_se_pomera,temp_pozicija_misa,granica_pozicije;
public Transform obj_koji_se_pomera;
/// <summary>
/// vrh and dno bound where a drag may place the panel and clamp a flick target; the rest heights
/// all lie between 0 and 9.7.
/// </summary>
float brzina_kretanja,vrh=11.7f,dno=-2;
/// <summary>
/// bool_prst_dole is true while a press that began on a category button is held; bool_prst_gore is
/// true after its release or an arrow press and enables easing.
/// </summary>
bool bool_prst_dole,bool_prst_gore;
public static int MedvedRedniBroj = 1;
float vreme;
	
public GameObject Settings_meni,Language_meni,Credits_meni, Rate_meni, Rate2_meni;

void Start()
{
	// All three positions start at the panel's own position so easing has a valid target before
	// any input.
	trenutna_pozicija_objekta_koji_se_pomera=obj_koji_se_pomera.localPosition;
	pocetna_pozicija_objekta_koji_se_pomera=obj_koji_se_pomera.localPosition;
	krajnja_pozicija_objekta_koji_se_pomera=obj_koji_se_pomera.localPosition;
}

// Update is called once per frame
void Update () {
if(Input.GetKeyUp(KeyCode.Escape))
{
	// Escape is ignored while any of the five submenus is active.
	if(!Settings_meni.activeInHierarchy && !Language_meni.activeInHierarchy && !Credits_meni.activeInHierarchy && !Rate_meni.activeInHierarchy && !Rate2_meni.activeInHierarchy)
		StartCoroutine(IdiNaGlavni());
}
	
if(Input.GetMouseButtonDown(0))
{
	
	
		// Every press overwrites rez, so a miss clears it and blocks the release actions.
		rez=RaycastFunct(Input.mousePosition); 
		if(rez!=string.Empty)	
		{
				AnimateButton(GameObject.Find(rez),1);
			// Only these eight names start a drag; other buttons act only on release.
			if(rez == "Dugme1Sesir" || rez == "Dugme2Naocare" || rez == "Dugme3Kosa" || rez=="Dugme5Dukserica" || rez == "Dugme8Kajla" || rez == "Dugme4Suknja" || rez == "Dugme6Cipele" || rez=="Dugme7Pozadine")
				{
					bool_prst_dole=true;
					bool_prst_gore=false;
					// Press time plus world-space pointer and panel positions are the origin for
					// both the drag offset and the tap test.
					vreme=Time.time;
					pocetna_pozicija_misa=Camera.main.ScreenToWorldPoint(Input.mousePosition);
					trenutna_pozicija_misa=pocetna_pozicija_misa;
					trenutna_pozicija_objekta_koji_se_pomera =obj_koji_se_pomera.localPosition;
					pocetna_pozicija_objekta_koji_se_pomera=obj_koji_se_pomera.localPosition;
				
				}
		}
}
	if(Input.GetMouseButtonUp(0))
	{
		// A press on Zatamni or on nothing skips all release handling.
		if(rez!=string.Empty && rez !="Zatamni")
		{
				AnimateButton(GameObject.Find(rez),2);
				// The action fires only if the pointer is still over the object it pressed, so
				// sliding off cancels it.
				string rez2=RaycastFunct(Input.mousePosition);
				if(bool_prst_dole==true)
				{
					bool_prst_dole=false;
					bool_prst_gore=true;
					// trenutna_pozicija_misa holds the pointer position from the last held frame,
					// so the tap needs under 0.25 s and under one unit of drag; the panel target
					// below is set either way.
					if(Time.time-vreme<0.25f && rez==rez2 &&  Mathf.Abs(pocetna_pozicija_misa.y-trenutna_pozicija_misa.y)<granica_za_klik)
						Promene(rez2);
					
					// A panel dragged past either end springs back to that end with speed 3.
					if(obj_koji_se_pomera.localPosition.y<0)
					{
						krajnja_pozicija_objekta_koji_se_pomera.y=0;
						brzina_kretanja=3;
					}
					else 
						if(obj_koji_se_pomera.localPosition.y>9.7f)
					{
						krajnja_pozicija_objekta_koji_se_pomera.y=9.7f;
						brzina_kretanja=-3;
					}
					else
					{
						// Flick speed is 0.1 times the last-frame pointer travel per second; e.g.
						// 0.2 units at deltaTime 0.02 gives 1, target y+0.25, so a panel at 2.0
						// aims at 2.25, which the bands below snap to 3.2.
						brzina_kretanja=0.1f*(Camera.main.ScreenToWorldPoint(Input.mousePosition).y-trenutna_pozicija_misa.y)/Time.deltaTime;
						krajnja_pozicija_objekta_koji_se_pomera.y=obj_koji_se_pomera.localPosition.y+0.25f*brzina_kretanja;
						if(krajnja_pozicija_objekta_koji_se_pomera.y>vrh)
							krajnja_pozicija_objekta_koji_se_pomera.y=vrh;
						else
							if(krajnja_pozicija_objekta_koji_se_pomera.y<dno)
							krajnja_pozicija_objekta_koji_se_pomera.y=dno;
						else
							if(krajnja_pozicija_objekta_koji_se_pomera.y>0 && krajnja_pozicija_objekta_koji_se_pomera.y<1.65f)
							krajnja_pozicija_objekta_koji_se_pomera.y=0;
						else
							if(krajnja_pozicija_objekta_koji_se_pomera.y>1.65f && krajnja_pozicija_objekta_koji_se_pomera.y<4.95f)
							krajnja_pozicija_objekta_koji_se_pomera.y=3.2f;
						else
							if(krajnja_pozicija_objekta_koji_se_pomera.y>4.95f && krajnja_pozicija_objekta_koji_se_pomera.y<8.25f)
							krajnja_pozicija_objekta_koji_se_pomera.y=6.4f;
						else
							if(krajnja_pozicija_objekta_koji_se_pomera.y> 8.25f)
							krajnja_pozicija_objekta_koji_se_pomera.y=9.7f;
					}
				}
				else
					if(rez=="StrelicaNaGore")
				{
					// The up arrow aims at the next rest height above; at 9.7 or higher, or below
					// 0, the previous target is kept.
					bool_prst_dole=false;
					bool_prst_gore=true;
					trenutna_pozicija_objekta_koji_se_pomera =obj_koji_se_pomera.localPosition;
					brzina_kretanja=12;
					if(trenutna_pozicija_objekta_koji_se_pomera.y>=0 && trenutna_pozicija_objekta_koji_se_pomera.y<3.2f)	
						
						krajnja_pozicija_objekta_koji_se_pomera.y=3.2f;
					else
						if(trenutna_pozicija_objekta_koji_se_pomera.y>=3.2f && trenutna_pozicija_objekta_koji_se_pomera.y<6.4f)
						krajnja_pozicija_objekta_koji_se_pomera.y=6.4f;
					else
						if(trenutna_pozicija_objekta_koji_se_pomera.y>=6.4f && trenutna_pozicija_objekta_koji_se_pomera.y <9.7f)
						krajnja_pozicija_objekta_koji_se_pomera.y=9.7f;

				
				
				}
				else
					if(rez=="StrelicaNaDole")
				{
					// The down arrow aims at the next rest height below; at 0 or lower, or above
					// 9.7, the previous target is kept.
					bool_prst_dole=false;
					bool_prst_gore=true;
					trenutna_pozicija_objekta_koji_se_pomera =obj_koji_se_pomera.localPosition;
					brzina_kretanja=-12;
					if(trenutna_pozicija_objekta_koji_se_pomera.y<=3.2f && trenutna_pozicija_objekta_koji_se_pomera.y>0)	
						krajnja_pozicija_objekta_koji_se_pomera.y=0;
					else
						if(trenutna_pozicija_objekta_koji_se_pomera.y<=6.4f && trenutna_pozicija_objekta_koji_se_pomera.y>3.2f)	
						krajnja_pozicija_objekta_koji_se_pomera.y=3.2f;
					else
					
						if(trenutna_pozicija_objekta_koji_se_pomera.y<=9.7f && trenutna_pozicija_objekta_koji_se_pomera.y>6.4f)	
						krajnja_pozicija_objekta_koji_se_pomera.y=6.4f;

				
				}
				else
					if(rez==rez2)
					Promene(rez2);
				
				
		}

		
		}
		else
		if(bool_prst_dole)
		{
			
			// While held, the panel follows the pointer one-to-one in y from where it started;
			// positions outside dno..vrh are not applied, so it stops at its last valid spot.
			trenutna_pozicija_misa=Camera.main.ScreenToWorldPoint(Input.mousePosition);
			float pomeranje_misa_y=trenutna_pozicija_misa.y-pocetna_pozicija_misa.y;
			trenutna_pozicija_objekta_koji_se_pomera.y=pomeranje_misa_y+pocetna_pozicija_objekta_koji_se_pomera.y;
			if(trenutna_pozicija_objekta_koji_se_pomera.y>dno && trenutna_pozicija_objekta_koji_se_pomera.y<vrh)
				obj_koji_se_pomera.localPosition=trenutna_pozicija_objekta_koji_se_pomera;
		}
		else
	{
				// Speed decays 20% per frame toward zero, and each frame moves 0.05 plus 0.05
				// times its size; e.g. 3 becomes 2.4 and a 0.17 step. The target alone sets
				// direction.
				if(bool_prst_gore && (brzina_kretanja>0.001f || brzina_kretanja <-0.001f))
				{
					brzina_kretanja=Mathf.Lerp(brzina_kretanja,0,0.2f);
					if(brzina_kretanja>0)
						obj_koji_se_pomera.localPosition=Vector3.MoveTowards(obj_koji_se_pomera.localPosition,krajnja_pozicija_objekta_koji_se_pomera,0.05f+brzina_kretanja*0.05f);
					else
						if(brzina_kretanja <0)
						obj_koji_se_pomera.localPosition=Vector3.MoveTowards(obj_koji_se_pomera.localPosition,krajnja_pozicija_objekta_koji_se_pomera,0.05f-brzina_kretanja*0.05f);
				}
				else
					if(bool_prst_gore && brzina_kretanja<0.001f && brzina_kretanja >-0.001f)
					{
					// Once speed dies out, the panel is sent to the nearest rest height, with
					// speed 9 when outside 0..9.7 and 3 otherwise; a position exactly on a rest
					// height or band edge matches no case and stays put.
					if(obj_koji_se_pomera.localPosition.y<0)
					{
						krajnja_pozicija_objekta_koji_se_pomera.y=0;
						brzina_kretanja=9;
					}
					else 
						if(obj_koji_se_pomera.localPosition.y>9.7f)
					{
						krajnja_pozicija_objekta_koji_se_pomera.y=9.7f;
						brzina_kretanja=-9;
					}
					else
					{
						if(obj_koji_se_pomera.localPosition.y>0 && obj_koji_se_pomera.localPosition.y<1.65f)
						{
							krajnja_pozicija_objekta_koji_se_pomera.y=0;
						brzina_kretanja=-3;
						}
						else
							if(obj_koji_se_pomera.localPosition.y>1.65f && obj_koji_se_pomera.localPosition.y <3.2f)
						{
							krajnja_pozicija_objekta_koji_se_pomera.y=3.2f;
							brzina_kretanja=3;
						}
						else
							if(obj_koji_se_pomera.localPosition.y>3.2f && obj_koji_se_pomera.localPosition.y<4.95f)
							{
							krajnja_pozicija_objekta_koji_se_pomera.y=3.2f;
							brzina_kretanja=-3;
							}
						else
							if(obj_koji_se_pomera.localPosition.y>4.95f && obj_koji_se_pomera.localPosition.y<6.4f)
							{
							krajnja_pozicija_objekta_koji_se_pomera.y=6.4f;
						brzina_kretanja=3;
						}
						else
							if(obj_koji_se_pomera.localPosition.y>6.4f && obj_koji_se_pomera.localPosition.y<8.25f)
							{
							krajnja_pozicija_objekta_koji_se_pomera.y=6.4f;
						brzina_kretanja=-3;
						}
						else
							if(obj_koji_se_pomera.localPosition.y>8.25f && obj_koji_se_pomera.localPosition.y<9.7f)
							{
							krajnja_pozicija_objekta_koji_se_pomera.y=9.7f;
							brzina_kretanja=3;
						}
						else
							if(obj_koji_se_pomera.localPosition.y>9.7f && obj_koji_se_pomera.localPosition.y<11.55f)
							{
							krajnja_pozicija_objekta_koji_se_pomera.y=9.7f;
							brzina_kretanja=-3;
						}
					
						
							
						
					
						
					}
					}
	}
		
}

/// <summary>
/// Maps a clicked name to its action; each wardrobe action calls Promeni with a slot index and
/// false, emits four particles from an Efekti entry (indices up to 6 are used) and plays Magija.
/// </summary>
void Promene(string rez2)
{
		if(rez2=="Dugme1Sesir" || rez2=="1KapaDug")
			{
				Menjaj.Promeni(0,false);
				Efekti[0].Emit(4);
				zvuci.Magija();
			}
			else
				if(rez2=="Dugme2Naocare" || rez2=="2NaocareDug")
			{
				Menjaj.Promeni(1,false);
				Efekti[4].Emit(4);
				zvuci.Magija();
			}
			else
				if(rez2=="Dugme3Kosa"|| rez2=="3KosaDug")
			{
				Menjaj.Promeni(2,false);
				Efekti[1].Emit(4);
				zvuci.Magija();
			}
			else
				if(rez2=="Dugme4Suknja"|| rez2=="4SuknjaPanDug")
			{
				Menjaj.Promeni(3,false);
				Efekti[2].Emit(4);
				zvuci.Magija();
			}
			else
				if(rez2=="Dugme5Dukserica" || rez2=="6DuksericaDug")
			{
				Menjaj.Promeni(5,false);
				Efekti[1].Emit(4);
				zvuci.Magija();
			}
			else
				if(rez2=="Dugme8Kajla" || rez2=="7KajlaDug")
			{
			
				MenjajDodatke.Promeni(false);
				Efekti[5].Emit(4);
				zvuci.Magija();
			}
			else
					if(rez2=="Dugme5Dodaci")
			{
				MenjajDodatke.Promeni(false);
				Efekti[5].Emit(4);
				zvuci.Magija();
			}
			else
			if(rez2=="DodaciPlane")
			{
				MenjajDodatke.Promeni(false);
				zvuci.Magija();
				Efekti[5].Emit(4);
			}
			else
				if(rez2=="Dugme6Cipele")
			{
				Menjaj.Promeni(4,false);
				zvuci.Magija();
				Efekti[3].Emit(4);
			}
			else
				if(rez2=="5CipeleDug")
			{
				Menjaj.Promeni(4,false);
				zvuci.Magija();
				Efekti[3].Emit(4);
			}
			else
				if(rez2=="Dugme7Pozadine")
			{
				MenjajPozadinu.Promeni(false);
				Efekti[6].Emit(4);
				zvuci.Magija();
			}
			else
				if(rez2=="PozadinaMenjajj")
			{
				MenjajPozadinu.Promeni(false);
				zvuci.Magija();
				Efekti[6].Emit(4);
			}
			else
				if(rez2=="Dugme9Home")
			{
				
				StartCoroutine(IdiNaGlavni());
			}
			else
				if(rez2=="Dugme8Kamera")
			{
				// Disabling this object also stops its Update, so input here ends until something
				// reactivates it.
				Dugmici.SetActive(false);
				gameObject.SetActive(false);
				MenuChoose.SetActive(true);
				
	
			}
			else
				if(rez2=="Dugme11Save")
			{
				// As with the camera button, this component stops running once the last menu is
				// shown.
				gameObject.SetActive(false);
				ZadnjiMeni.SetActive(true);
			}
			else
				if(rez2=="Dugme10Shuffle")
			{

				StartCoroutine(Shuffle());
				
			}
			else
			if(rez2=="DodaciPlane")
			{
				MenjajDodatke.Promeni(false);
				Efekti[5].Emit(4);
				zvuci.Magija();
			}
			else
			
			if(rez2 =="DugmeSettings")
			{
				Settings_meni.SetActive(true);
			}
				
		// Runs after every call, including names that matched nothing.
		Resources.UnloadUnusedAssets();
}




/// <summary>
/// Passes true to slots 0 to 6, then to accessories and background, 0.1 s apart; slots 5 and 6 get
/// no particles. Deactivating this object partway stops the sequence.
/// </summary>
IEnumerator Shuffle()
{
											Menjaj.Promeni(0,true);
											Efekti[0].Emit(4);
											yield return new WaitForSeconds(0.1f);
											Menjaj.Promeni(1,true);
											
											Efekti[4].Emit(4);
											yield return new WaitForSeconds(0.1f);
											Menjaj.Promeni(2,true);
											Efekti[1].Emit(4);
											yield return new WaitForSeconds(0.1f);
											Menjaj.Promeni(3,true);
											Efekti[2].Emit(4);
											yield return new WaitForSeconds(0.1f);
											Menjaj.Promeni(4,true);
											
											Efekti[3].Emit(4);
											yield return new WaitForSeconds(0.1f);
											Menjaj.Promeni(5,true);
											yield return new WaitForSeconds(0.1f);
											Menjaj.Promeni(6,true);		
											yield return new WaitForSeconds(0.1f);									
											MenjajDodatke.Promeni(true);
											Efekti[5].Emit(4);
											yield return new WaitForSeconds(0.1f);
											MenjajPozadinu.Promeni(true);
											Efekti[6].Emit(4);
}
/// <summary>
/// Shows the Zavesa object, waits one second, then loads scene index 0.
/// </summary>
IEnumerator IdiNaGlavni()
{
	Zavesa.SetActive(true);
				yield return new WaitForSeconds(1);
				Application.LoadLevel(0);
}
/// <summary>
/// Onoff 1 plays a sound chosen by the name and the DugmeAnim clip forward; any other value plays
/// it backwards from the end. Objects without Dugme in the name get neither.
/// </summary>
void AnimateButton(GameObject btn, int Onoff)
{
	if(Onoff == 1)
	{
	
			if(btn.name.Contains("Dugme"))
			{
				if(btn.name.Contains("Shuffle"))
				{
					zvuci.PustiShuffle();
				}
				else
					if(btn.name.Contains("Home"))
				{
					zvuci.Zavesa();
				}
				else
				{
					zvuci.PustiZvukDugme();
				}
				btn.animation["DugmeAnim"].speed = 1f;
				btn.animation.Play("DugmeAnim");
			}
	}
	else
	{
		if(btn.name.Contains("Dugme"))
		{
			btn.animation["DugmeAnim"].speed = -1f;
			btn.animation["DugmeAnim"].normalizedTime = 1f;
			btn.animation.Play("DugmeAnim");
		}
	}
}

	string RaycastFunct(Vector3 tach)
	{

		// Casts up to 200 units through the pointer and returns the first hit's name, or empty;
		// callers work by name, so objects sharing a name act the same.
		Ray ray = (Camera.main.ScreenPointToRay((tach+Vector3.forward*4.71f)));
		RaycastHit hit1;
		if (Physics.Raycast(ray,out hit1, 200))
		{
			return hit1.transform.name;
		}
		return string.Empty;
	}
}

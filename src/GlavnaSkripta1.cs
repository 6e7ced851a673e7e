/*
 * Handles pointer input on a screen of named buttons: a raycast at press and at release finds the
 * object under the pointer, and the object's name selects the action in Promene. Those actions
 * call Menjaj, MenjajDodatke or MenjajPozadinu, play zvuci sounds and emit particles. Pressing
 * certain buttons also starts a vertical drag of obj_koji_se_pomera. After release, the object
 * coasts on a decaying speed and then snaps to one of the steps 0, 3.2, 6.4 or 9.7. Update keeps
 * the press state in rez, bool_prst_dole, bool_prst_gore, vreme and brzina_kretanja between
 * frames. Escape or the Home button shows Zavesa and loads scene 0.
 */
using UnityEngine;
using System.Collections;

public class GlavnaSkripta1 : MonoBehaviour {
	
	public GameObject Dugmici;
	public ParticleSystem[] Efekti;
	public GameObject Dodaci;
	public GameObject ZadnjiMeni;
	public GameObject MenuChoose;
	public GameObject Zavesa;
	
	public MenjajTeksturu1 Menjaj;
	public PromeniPozadinu MenjajPozadinu;
	public PromeniDodaotke MenjajDodatke;
	
	public SoundHolderGlavna zvuci;

	/// <summary>
	/// World-space pointer position at the press that started a drag; drag offsets and the tap test
	/// measure from it.
	/// </summary>
	private Vector3 pocetna_pozicija_misa;
	/// <summary>
	/// Latest world-space pointer position, refreshed only on drag frames without a release, so the
	/// tap test and flick speed see the last sampled position.
	/// </summary>
	private Vector3 trenutna_pozicija_misa;
	private Vector3 pocetna_pozicija_objekta_koji_se_pomera;
	private Vector3 trenutna_pozicija_objekta_koji_se_pomera;
	private Vector3 krajnja_pozicija_objekta_koji_se_pomera;
	private Vector3 temp_pozicija_misa;
	private Vector3 granica_pozicije;

	/// <summary>
	/// Its localPosition.y is the scroll offset that dragging, arrows and snapping all move.
	/// </summary>
	public Transform obj_koji_se_pomera;
	/// <summary>
	/// Signed speed that decays each coasting frame. The step size uses only its magnitude, and its
	/// falling below 0.001 in magnitude triggers snapping.
	/// </summary>
	private float brzina_kretanja;

	/// <summary>
	/// bool_prst_dole is true while a drag is in progress; bool_prst_gore is true after release and
	/// enables coasting and snapping.
	/// </summary>
	private bool bool_prst_dole;
	private bool bool_prst_gore;
	private float vreme;

	
	/// <summary>
	/// Name of the object hit at press, kept until release; empty means nothing was hit and the
	/// release is ignored.
	/// </summary>
	private string rez = string.Empty;
	/// <summary>
	/// Largest vertical pointer travel, in world units, for which a press and release still count
	/// as a tap.
	/// </summary>
	private float granica_za_klik = 1.0f;
	
	/// <summary>
	/// A drag moves the object only to heights strictly between dno and vrh, and flick targets are
	/// clamped to these limits.
	/// </summary>
	private float vrh = 15.0f;
	private float dno = -2.0f;

	public GameObject Settings_meni;
	public GameObject Language_meni;
	public GameObject Credits_meni;
	public GameObject Rate_meni;
	public GameObject Rate2_meni;

	// Use this for initialization
	void Start () 
	{
		// All three start at the current position so later code that sets only y keeps x and z
		// unchanged, which MoveTowards needs to reach the target.
		trenutna_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
		pocetna_pozicija_objekta_koji_se_pomera =  obj_koji_se_pomera.localPosition;
		krajnja_pozicija_objekta_koji_se_pomera =  obj_koji_se_pomera.localPosition;
					
		
	}
	
	// Update is called once per frame
	void Update ()
	{
				
		// Escape leaves to scene 0 only when none of the five menus is open.
		if (Input.GetKeyUp(KeyCode.Escape))
		{
			if(!Settings_meni.activeInHierarchy && !Language_meni.activeInHierarchy && 
				!Credits_meni.activeInHierarchy && !Rate_meni.activeInHierarchy && !Rate2_meni.activeInHierarchy)
			StartCoroutine(IdiNaGlavni());

		}
		
		if (Input.GetMouseButtonDown(0))
		{
			
			
			rez = RaycastFunct(Input.mousePosition);
		
			if(rez != string.Empty)
			{								
				// Press feedback: a sound and the forward button animation, for objects whose name
				// contains "Dugme".
				AnimateButton(GameObject.Find(rez), 1);
				
				// Only these buttons start a drag; every other object acts on release.
				if(rez == "Dugme1Sesir" || rez == "Dugme2Naocare" || 
				rez == "Dugme3Majica" || rez == "Dugme5Dukserica" || 
				rez == "Dugme8Kajla" || rez == "Dugme4Suknja" || 
				rez == "Dugme6Cipele" || rez == "Dugme7Pozadine" || 
				rez == "Dugme8Frizura" )
				{
					bool_prst_dole = true;
					bool_prst_gore = false;
					// The press time and the pointer and object positions are recorded so that
					// both the tap test and the drag offset measure from this press.
					vreme = Time.time;
					pocetna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					trenutna_pozicija_misa = pocetna_pozicija_misa;
					
					trenutna_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
					pocetna_pozicija_objekta_koji_se_pomera =  obj_koji_se_pomera.localPosition;
				}
				
				
			}
		}
		
		
		
		if (Input.GetMouseButtonUp(0))
		{
			// Releases that started on nothing, or on "Zatamni", do nothing.
			if(rez != string.Empty  && rez != "Zatamni")
			{
				AnimateButton(GameObject.Find(rez), 2);
				
				// A second raycast at release, because a tap must begin and end on the same
				// object.
				string rez2 = RaycastFunct(Input.mousePosition);
				
				if(bool_prst_dole)
				{
					bool_prst_dole = false;
					bool_prst_gore = true;
					
					
					// Tap test: under 0.25 s, same object, and less than 1.0 world units of
					// vertical travel. For example, a press at y 2.0 with last drag sample 2.4
					// gives 0.4, which counts as a tap.
					if((Time.time-vreme < 0.25f) && (rez == rez2) && (Mathf.Abs(pocetna_pozicija_misa.y - trenutna_pozicija_misa.y) < granica_za_klik))
					{
						
						Promene(rez2);
					}					
					// When released past either end, the target is set back to 0 or 9.7; the speed
					// only needs to be non-zero for coasting to begin.
					if(obj_koji_se_pomera.localPosition.y < 0)
					{
						krajnja_pozicija_objekta_koji_se_pomera.y = 0;
						brzina_kretanja = 3;						
						
					}
					else if(obj_koji_se_pomera.localPosition.y > 9.7f)
					{
						krajnja_pozicija_objekta_koji_se_pomera.y = 9.7f;
						brzina_kretanja = -3;
						
					}
					else
					{
											
						// Flick speed is 0.1 times the world-y distance from the last drag sample
						// to the release point, divided by the frame time. For example, 0.05 in
						// 0.016 s gives 0.3125, and the target moves up by 0.25 × 0.3125 ≈ 0.078.
						brzina_kretanja = 0.1f*(Camera.main.ScreenToWorldPoint(Input.mousePosition).y - trenutna_pozicija_misa.y )/Time.deltaTime;
						krajnja_pozicija_objekta_koji_se_pomera.y = obj_koji_se_pomera.localPosition.y + 0.25f*brzina_kretanja;
						
						// The target is clamped first and then snapped to the nearest step, using
						// midpoints 1.65, 4.95 and 8.25; for example, 5.2 becomes 6.4. Clamped
						// values and exact boundaries such as 1.65 skip the snap here and are
						// handled once coasting stops.
						if(krajnja_pozicija_objekta_koji_se_pomera.y > vrh)
						{
							krajnja_pozicija_objekta_koji_se_pomera.y = vrh;							
							
							
						}
						else if(krajnja_pozicija_objekta_koji_se_pomera.y < dno)
						{
							krajnja_pozicija_objekta_koji_se_pomera.y = dno;
							
													
						}	
						else if(krajnja_pozicija_objekta_koji_se_pomera.y > 0 && krajnja_pozicija_objekta_koji_se_pomera.y < 1.65f)
						{
							krajnja_pozicija_objekta_koji_se_pomera.y = 0;
						}
						else if(krajnja_pozicija_objekta_koji_se_pomera.y > 1.65f && krajnja_pozicija_objekta_koji_se_pomera.y < 4.95f)
						{
							krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f;
						}
						else if(krajnja_pozicija_objekta_koji_se_pomera.y > 4.95f && krajnja_pozicija_objekta_koji_se_pomera.y < 8.25f)
						{
							krajnja_pozicija_objekta_koji_se_pomera.y = 6.4f;
						}
						else if(krajnja_pozicija_objekta_koji_se_pomera.y > 8.25f)
						{
							krajnja_pozicija_objekta_koji_se_pomera.y = 9.7f;
						}
												
					}
					
					
										
				}
				else if(rez == "StrelicaNaGore")
				{
					bool_prst_dole = false;
					bool_prst_gore = true;
					
										
					trenutna_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
					brzina_kretanja = 12.0f;
					
					if(trenutna_pozicija_objekta_koji_se_pomera.y >= 0 && trenutna_pozicija_objekta_koji_se_pomera.y < 3.2f)
					{
						krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f;
					}
					else if(trenutna_pozicija_objekta_koji_se_pomera.y >= 3.2f && trenutna_pozicija_objekta_koji_se_pomera.y < 6.4f)
					{
						krajnja_pozicija_objekta_koji_se_pomera.y = 6.4f;
					}
					else if(trenutna_pozicija_objekta_koji_se_pomera.y >= 6.4f && trenutna_pozicija_objekta_koji_se_pomera.y < 9.7f)
					{
						krajnja_pozicija_objekta_koji_se_pomera.y = 9.7f;
					}
				}
				
				else if(rez == "StrelicaNaDole")
				{
					bool_prst_dole = false;
					bool_prst_gore = true;
										
					trenutna_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
					brzina_kretanja = -12.0f;
					
					if(trenutna_pozicija_objekta_koji_se_pomera.y <= 3.2f && trenutna_pozicija_objekta_koji_se_pomera.y >0)
					{
						krajnja_pozicija_objekta_koji_se_pomera.y = 0;
					}
					else if(trenutna_pozicija_objekta_koji_se_pomera.y <= 6.4f && trenutna_pozicija_objekta_koji_se_pomera.y >3.2f)
					{
						krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f;
					}
					else if(trenutna_pozicija_objekta_koji_se_pomera.y <= 9.7f && trenutna_pozicija_objekta_koji_se_pomera.y >6.4f)
					{
						krajnja_pozicija_objekta_koji_se_pomera.y = 6.4f;
					}
					
				}
				
				else if(rez == rez2)
				{
					
					Promene(rez2);
				}					
			}			
		}
		else if(bool_prst_dole)
		{
			// During a drag, the object's y follows the pointer's y offset one to one. A position
			// outside dno..vrh is not applied, so the object waits at its last valid height.
			trenutna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			float pomeranje_misa_y = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;
			trenutna_pozicija_objekta_koji_se_pomera.y = pomeranje_misa_y + pocetna_pozicija_objekta_koji_se_pomera.y;
			
			if(trenutna_pozicija_objekta_koji_se_pomera.y > dno && trenutna_pozicija_objekta_koji_se_pomera.y < vrh)
			{
				obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
			}
			
		}
		
			
		else
		{	
			
			// Coasting: Lerp toward 0 with 0.2 leaves 80% of the speed each frame. The step is
			// 0.05 + 0.05×|speed| in both branches, and MoveTowards never passes the target. For
			// example, 12 becomes 9.6, giving a step of 0.53; about 42 frames bring 12 below
			// 0.001.
			if(bool_prst_gore && (brzina_kretanja > 0.001f || brzina_kretanja < -0.001f))
			{								
				brzina_kretanja = Mathf.Lerp(brzina_kretanja, 0, 0.2f);	
					
				if(brzina_kretanja > 0)
				{
					obj_koji_se_pomera.localPosition = Vector3.MoveTowards(obj_koji_se_pomera.localPosition, krajnja_pozicija_objekta_koji_se_pomera,0.05f+brzina_kretanja*0.05f);
				}
				else if(brzina_kretanja < 0)
				{
					obj_koji_se_pomera.localPosition = Vector3.MoveTowards(obj_koji_se_pomera.localPosition, krajnja_pozicija_objekta_koji_se_pomera,0.05f-brzina_kretanja*0.05f);
				}
				
				

				
			}
			
			else if(bool_prst_gore && brzina_kretanja < 0.001f && brzina_kretanja > -0.001f)
			{		
				
				if(obj_koji_se_pomera.localPosition.y < 0)
					{
						krajnja_pozicija_objekta_koji_se_pomera.y = 0;
						brzina_kretanja = 9;						
						
					}
					else if(obj_koji_se_pomera.localPosition.y > 9.7f)
					{
						krajnja_pozicija_objekta_koji_se_pomera.y = 9.7f;
						brzina_kretanja = -9;						
					}
					else
					{
						
					
						if(obj_koji_se_pomera.localPosition.y > 0 && obj_koji_se_pomera.localPosition.y < 1.65f)
						{
							krajnja_pozicija_objekta_koji_se_pomera.y = 0;
							brzina_kretanja = -3;						
						}
						else if(obj_koji_se_pomera.localPosition.y > 1.65f && obj_koji_se_pomera.localPosition.y < 3.2f)
						{
							krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f;
							brzina_kretanja = 3;						
						}						
						else if(obj_koji_se_pomera.localPosition.y > 3.2f && obj_koji_se_pomera.localPosition.y < 4.95f)
						{
							krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f;
							brzina_kretanja = -3;
						}
						else if(obj_koji_se_pomera.localPosition.y > 4.95f && obj_koji_se_pomera.localPosition.y < 6.4f)
						{
							krajnja_pozicija_objekta_koji_se_pomera.y = 6.4f;
							brzina_kretanja = 3;
						}
						else if(obj_koji_se_pomera.localPosition.y > 6.4f && obj_koji_se_pomera.localPosition.y < 8.25f)
						{
							krajnja_pozicija_objekta_koji_se_pomera.y = 6.4f;
							brzina_kretanja = -3;
						}
						else if(obj_koji_se_pomera.localPosition.y > 8.25f && obj_koji_se_pomera.localPosition.y < 9.7f)
						{
							krajnja_pozicija_objekta_koji_se_pomera.y = 9.7f;
							brzina_kretanja = 3;
						}
						else if(obj_koji_se_pomera.localPosition.y > 9.7f && obj_koji_se_pomera.localPosition.y < 11.55f)
						{
							krajnja_pozicija_objekta_koji_se_pomera.y = 9.7f;
							brzina_kretanja = -3;
						}
				
					}
				
			}		
			
		}
		
		
	}
	
	
	
	
	
	
	
	/// <summary>
	/// Maps an object name to an action. Most actions call a changer, play zvuci.Magija and emit 4
	/// particles from an Efekti slot, so Efekti needs at least seven entries. Several pairs of
	/// names share one action.
	/// </summary>
	private void Promene(string rez2)
	{
		if(rez2 == "Dugme1Sesir" || rez2 == "1KapaDug")		
		{
			Menjaj.Promeni(0, false);
			zvuci.Magija();
			Efekti[0].Emit(4);
		}		
		else if(rez2 == "Dugme2Naocare" || rez2 == "2NaocareDug")		
		{
			Menjaj.Promeni(1, false);
			zvuci.Magija();
			Efekti[4].Emit(4);
		}
		else if(rez2 == "Dugme4Suknja" || rez2 == "4SuknjaPanDug")		
		{
			Menjaj.Promeni(2, false);
			zvuci.Magija();
			Efekti[2].Emit(4);
		}
		else if(rez2 == "Dugme5Dukserica" || rez2 == "6DuksericaDug")		
		{
			Menjaj.Promeni(4, false);
			zvuci.Magija();
			Efekti[1].Emit(4);
		}
		else if(rez2 == "Dugme8Kajla" || rez2 == "7KajlaDug")		
		{
			MenjajDodatke.Promeni(false);
			zvuci.Magija();
			Efekti[5].Emit(4);
		}
		else if(rez2 == "Dugme8Frizura" || rez2 == "3FrizuraDug")		
		{
			Menjaj.Promeni(6, false);
			zvuci.Magija();
			Efekti[0].Emit(4);
		}
		else if(rez2 == "Dugme5Dodaci")		
		{
			MenjajDodatke.Promeni(false);
			zvuci.Magija();
		}
		else if(rez2 == "Dugme6Cipele" || rez2 == "5CipeleDug")		
		{
			Menjaj.Promeni(3, false);
			zvuci.Magija();
			Efekti[3].Emit(4);
		}
		else if(rez2 == "Dugme7Pozadine")		
		{
			MenjajPozadinu.Promeni(false);
			zvuci.Magija();
			Efekti[6].Emit(4);
		}
		else if(rez2 == "PozadinaMenjajj")		
		{
			MenjajPozadinu.Promeni(false);
			zvuci.Magija();
			Efekti[6].Emit(4);
		}
		else if(rez2 == "Dugme9Home")		
		{
			StartCoroutine(IdiNaGlavni());
		}
		else if(rez2 == "Dugme8Kamera")		
		{
			// Deactivating this object stops its Update, so input handling here ends until it is
			// re-enabled.
			Dugmici.SetActive(false);
			gameObject.SetActive(false);
			MenuChoose.SetActive(true);
		}
		else if(rez2 == "Dugme11Save")		
		{
			gameObject.SetActive(false);
			ZadnjiMeni.SetActive(true);
		}
		else if(rez2 == "Dugme10Shuffle")		
		{
			StartCoroutine(Shuffle());
		}		
		else if(rez2 == "DodaciPlane")		
		{			
			MenjajDodatke.Promeni(false);
			zvuci.Magija();
		}	
		else if(rez2 == "DugmeSettings")		
		{			
			Settings_meni.SetActive(true);			
		}	
		
		// Runs after every call, including names that match no branch.
		Resources.UnloadUnusedAssets();
	}
	//*****************************
	IEnumerator Shuffle()
	{
		// Calls Menjaj for indexes 0 to 6 with true, then the extras changer, then the background
		// changer, 0.1 s apart. Eight waits make about 0.8 s. The particle slots here differ from
		// those Promene pairs with the same indexes.
		Menjaj.Promeni(0, true);
		Efekti[0].Emit(4);
		yield return new WaitForSeconds(0.1f);
		
		Menjaj.Promeni(1, true);	
		Efekti[4].Emit(4);
		yield return new WaitForSeconds(0.1f);
		
		Menjaj.Promeni(2, true);
		Efekti[1].Emit(4);
		yield return new WaitForSeconds(0.1f);
		
		Menjaj.Promeni(3, true);
		Efekti[2].Emit(4);
		yield return new WaitForSeconds(0.1f);
		
		Menjaj.Promeni(4, true);
		Efekti[3].Emit(4);
		yield return new WaitForSeconds(0.1f);
		
		Menjaj.Promeni(5, true);
		yield return new WaitForSeconds(0.1f);
		
		Menjaj.Promeni(6, true);
		yield return new WaitForSeconds(0.1f);
		
		MenjajDodatke.Promeni(true);		
		yield return new WaitForSeconds(0.1f);
		
		MenjajPozadinu.Promeni(true);	
		Efekti[6].Emit(4);
	}
	
	IEnumerator IdiNaGlavni()
	{
		// Zavesa is shown first, and the scene at build index 0 loads after one second.
		Zavesa.SetActive(true);
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel(0);
	}
	//*****************************
	
	private void AnimateButton(GameObject btn, int Onoff)
	{
		// For value 1, a name containing "Dugme" gets a sound chosen by name (Shuffle, Home, or
		// the default) and plays "DugmeAnim" forward. Any other value plays the same clip backward
		// from its end by setting speed -1 and normalizedTime 1.
		if(Onoff == 1)
		{
			if(btn.name.Contains("Dugme"))
			{
				if(btn.name.Contains("Shuffle")){
					zvuci.PustiShuffle();
					}
				else if(btn.name.Contains("Home")){		
					zvuci.Zavesa();}			
				else{			
					zvuci.PustiZvukDugme();}
				
				btn.animation["DugmeAnim"].speed = 1.0f;
				btn.animation.Play("DugmeAnim");				
			}
		}		
		else
		{
			if(btn.name.Contains("Dugme"))
			{				
				btn.animation["DugmeAnim"].speed = -1.0f;
				btn.animation["DugmeAnim"].normalizedTime = 1.0f;
				btn.animation.Play("DugmeAnim");
			}
		}
	
	}		
	
	private string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		// Returns the name of the first collider hit within 200 units along a ray from the main
		// camera through the given screen point, or an empty string when nothing is hit.
		Ray ray = Camera.main.ScreenPointToRay(tach+Vector3.forward*4.71f);
		
		if (Physics.Raycast(ray, out hit, 200.0f))
            {
                return hit.transform.name;
            }
		else return string.Empty;
	}
			
}

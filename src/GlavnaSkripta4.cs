/*
 * Drives the dress-up screen: a raycast finds the object under the finger, and the hit object's
 * name picks the response, which is a MenjajTeksturu4 or PromeniPozadinu change with sound and
 * particles, a menu switch, or a scene reload. The same touch also scrolls a vertical strip
 * (obj_koji_se_pomera). A press on one of eight list buttons starts a drag, and on release that
 * button either fires as a click or flings the strip. Later frames then ease the strip toward one
 * of four stops at y 0, 3.2, 6.4 and 9.7. rez keeps the name hit at press so the release can be
 * compared with it.
 */
using UnityEngine;
using System.Collections;

public class GlavnaSkripta4 : MonoBehaviour {
	public GameObject Dugmici;	
	public ParticleSystem[] Efekti;
	public GameObject Dodaci;
	public GameObject ZadnjiMeni;
	public GameObject MenuChoose;
	public GameObject Zavesa;
	/// <summary>
	/// Name of the object hit at the last press, or empty when nothing was hit; it keeps that value
	/// until the next press.
	/// </summary>
	string rez = string.Empty;
	
	public MenjajTeksturu4 Menjaj;
	public PromeniPozadinu MenjajPozadinu;
	
	public SoundHolderGlavna zvuci;
    public static int MedvedRedniBroj = 1;

    // Vreme koje postoji dok je miš/prst pritisnut. 
    float vreme;
    // Temp
    Vector3 pocetna_pozicija_misa, trenutna_pozicija_misa;
    Vector3 pocetna_pozicija_objekta_koji_se_pomera, trenutna_pozicija_objekta_koji_se_pomera;
    Vector3 temp_pozicija_misa;
    Vector3 granica_pozicije;
    // Brzina, koordiante
    public Transform obj_koji_se_pomera;
    /// <summary>
    /// Target local position the strip eases toward; only its y is ever changed, so x and z keep
    /// the values copied in Start.
    /// </summary>
    Vector3 krajnja_pozicija_objekta_koji_se_pomera;
    // Prisutstvo Mouse klika ili prsta(Touch screen).
    bool bool_prst_dole, bool_prst_gore;
    /// <summary>
    /// Signed easing speed; its size sets the per-frame step, and after release it decays toward
    /// zero every frame.
    /// </summary>
    float brzina_kretanja;
    // Granica da li je prst pomeren.
    float granica_za_klik = 1.0f;
    /// <summary>
    /// Drag bounds: the strip follows the finger only while its y stays strictly between dno and
    /// vrh, and a fling target is clamped to them.
    /// </summary>
    float vrh = 15;
    float dno = -2;
    /* Menu Settings */
    public GameObject Settings_meni, Language_meni, Credits_meni, Rate_meni, Rate2_meni;
       
	// Use this for initialization
	void Start () {
        // Seeds all three positions from where the strip sits, so the first easing step or drag
        // starts from its current place.
        trenutna_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
        pocetna_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
        krajnja_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
    }
	
	// Update is called once per frame
	void Update () {
		// Escape returns to scene 0 only when none of the five sub-menus is active; while any of
		// them is open this script ignores the key.
		if(Input.GetKeyUp(KeyCode.Escape) && !Settings_meni.activeInHierarchy && !Language_meni.activeInHierarchy && !Credits_meni.activeInHierarchy && !Rate_meni.activeInHierarchy && !Rate2_meni.activeInHierarchy){
					StartCoroutine(IdiNaGlavni());			
									}
		
		if(Input.GetMouseButtonDown(0))
		{
			// AnimateButton later looks the object up again by this name with GameObject.Find.
			rez = RaycastFunct(Input.mousePosition);
			
			if(rez != string.Empty)
			{
				AnimateButton(GameObject.Find(rez),1);				
				
				// Only these list buttons start a drag, so a press on them can either scroll the
				// strip or, if short and still, count as a click.
				if(rez=="Dugme1Sesir" || rez=="Dugme2Naocare" || rez=="Dugme3Majica" || rez=="Dugme5Dukserica" || rez=="Dugme8Kajla" || rez=="Dugme4Suknja" || rez=="Dugme6Cipele" || rez == "Dugme7Pozadine"){			
				bool_prst_dole = true;
                bool_prst_gore = false;
                vreme = Time.time;

                // Drag start point in world space; the current point is set equal so a release
                // with no drag frame in between measures zero movement.
                pocetna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                trenutna_pozicija_misa = pocetna_pozicija_misa;
                trenutna_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
                pocetna_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
            
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0))
		{	
			// Releases after a press on nothing or on Zatamni are ignored.
			if(rez != string.Empty && rez != "Zatamni"){
				AnimateButton(GameObject.Find(rez),2);				
			
			// Name under the finger at release; a click needs it to match rez.
			string rez2 = RaycastFunct(Input.mousePosition);
			
			if (bool_prst_dole)
			{
                bool_prst_dole = false;
                bool_prst_gore = true;

                // Click test: held under 0.25 s, released on the same object, and less than
                // granica_za_klik (1 world unit) of vertical travel up to the last drag frame;
                // e.g. a 0.1 s tap that slid 0.3 units still clicks.
                if ((Time.time - vreme) < 0.25f)
                {
                    if (rez == rez2)
                    {

                        if (Mathf.Abs(pocetna_pozicija_misa.y - trenutna_pozicija_misa.y) < granica_za_klik)                        
                        Promene(rez2);
                    }

				
				}

            // Past the bottom stop the strip aims back at 0; past the top stop, 9.7 (3.2 + 3.2 +
            // 3.3), it aims back down.
            if (obj_koji_se_pomera.localPosition.y < 0)
            {
                krajnja_pozicija_objekta_koji_se_pomera.y = 0;
                brzina_kretanja = 3;
            }
            else if (obj_koji_se_pomera.localPosition.y > (3.2f + 3.2f + 3.3f))
            {
                krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f + 3.2f + 3.3f;
                brzina_kretanja = -3;
            }
            else
            {


                // Fling speed comes from the finger's motion over the last frame: e.g. 0.05 units
                // in a 0.02 s frame gives 0.1 * 0.05 / 0.02 = 0.25, so the target lands 0.25 *
                // 0.25 ≈ 0.06 above the current y.
                brzina_kretanja = (0.1f * (Camera.main.ScreenToWorldPoint(Input.mousePosition).y - trenutna_pozicija_misa.y)) / Time.deltaTime;

                krajnja_pozicija_objekta_koji_se_pomera.y = obj_koji_se_pomera.localPosition.y + 0.25f * brzina_kretanja;
                // Clamps to dno and vrh, or else snaps to the nearest stop using the midpoints
                // 1.65, 4.95 and 8.25; e.g. a target of 5.3 becomes 6.4. Because this is one
                // else-if chain, a clamped target is not snapped, and targets between dno and 0 or
                // exactly on a midpoint keep their raw y until the settling branch corrects them.
                if (krajnja_pozicija_objekta_koji_se_pomera.y > vrh)
                    krajnja_pozicija_objekta_koji_se_pomera.y = vrh;
                else if (krajnja_pozicija_objekta_koji_se_pomera.y < dno)
                    krajnja_pozicija_objekta_koji_se_pomera.y = dno;

                else if (krajnja_pozicija_objekta_koji_se_pomera.y > 0 && krajnja_pozicija_objekta_koji_se_pomera.y < 1.65f)
                    krajnja_pozicija_objekta_koji_se_pomera.y = 0;
                else if (krajnja_pozicija_objekta_koji_se_pomera.y > 1.65f && krajnja_pozicija_objekta_koji_se_pomera.y < 4.95f)
                    krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f;
                else if (krajnja_pozicija_objekta_koji_se_pomera.y > 4.95f && krajnja_pozicija_objekta_koji_se_pomera.y < 8.25f)
                    krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f + 3.2f;
                else if (krajnja_pozicija_objekta_koji_se_pomera.y > 8.25f)
                    krajnja_pozicija_objekta_koji_se_pomera.y = (3.2f + 3.2f + 3.3f);
            }
			
				
				
			}else{
			// No drag was started, so the arrows act on release with no time or movement test,
			// even if the finger slid off.
			if(rez == "StrelicaNaGore")
			{
                bool_prst_dole = false;
                bool_prst_gore = true;

                trenutna_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
                brzina_kretanja = 12;

                // Steps up one stop from the current y, e.g. 3.5 gives 6.4; at 9.7 or above, or
                // below 0, the target stays as it was but the speed is still set.
                if (trenutna_pozicija_objekta_koji_se_pomera.y >= 0 && trenutna_pozicija_objekta_koji_se_pomera.y < 3.2f)
                {
                    krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f;
                }
                else if (trenutna_pozicija_objekta_koji_se_pomera.y >= 3.2f && trenutna_pozicija_objekta_koji_se_pomera.y < 6.4f)
                {
                    krajnja_pozicija_objekta_koji_se_pomera.y = 6.4f;
                }
                else if (trenutna_pozicija_objekta_koji_se_pomera.y >= 6.4f && trenutna_pozicija_objekta_koji_se_pomera.y < 9.7f)
                {
                    krajnja_pozicija_objekta_koji_se_pomera.y = 9.7f;
                }
			
			}else if(rez == "StrelicaNaDole")
			{
                bool_prst_dole = false;
                bool_prst_gore = true;
                trenutna_pozicija_objekta_koji_se_pomera = obj_koji_se_pomera.localPosition;
                brzina_kretanja = -12;
                // Steps down one stop: (0, 3.2] goes to 0, (3.2, 6.4] to 3.2 and (6.4, 9.7] to
                // 6.4; at 0 or below the target is left unchanged.
                if (trenutna_pozicija_objekta_koji_se_pomera.y <= 3.2f && trenutna_pozicija_objekta_koji_se_pomera.y > 0)
                {
                    krajnja_pozicija_objekta_koji_se_pomera.y = 0;
                }
                else if (trenutna_pozicija_objekta_koji_se_pomera.y <= (3.2f + 3.2f) && trenutna_pozicija_objekta_koji_se_pomera.y > 3.2f)
                {
                    krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f;
                }
                else if (trenutna_pozicija_objekta_koji_se_pomera.y <= (3.2f + 3.2f + 3.3f) && trenutna_pozicija_objekta_koji_se_pomera.y > (3.2f + 3.2f))
                {
                    krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f + 3.2f;
                }
			
			
			}else if(rez == rez2)
			{
			// Other buttons act only when press and release hit the same object.
			Promene(rez2);
			}
			
			
    }
			
			}
		}
		else if (bool_prst_dole)
		{
		
		    // While the finger is held, the strip's y is its press-time y plus the finger's
		    // vertical travel since the press; e.g. pressed at 3.2 and dragged up 1.5 units gives
		    // 4.7.
		    trenutna_pozicija_misa = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            float pomeranje_misa_y = trenutna_pozicija_misa.y - pocetna_pozicija_misa.y;
            trenutna_pozicija_objekta_koji_se_pomera.y = pomeranje_misa_y + pocetna_pozicija_objekta_koji_se_pomera.y;

            // Positions at or past dno or vrh are not applied, so the strip holds its last
            // in-range place until the finger comes back.
            if(trenutna_pozicija_objekta_koji_se_pomera.y > dno && trenutna_pozicija_objekta_koji_se_pomera.y < vrh){
            obj_koji_se_pomera.localPosition = trenutna_pozicija_objekta_koji_se_pomera;
            }
		}
		else if (bool_prst_gore )
		{
        	// Easing shrinks the speed by 20% per frame (12, then 9.6, then 7.68). Each frame
        	// moves the strip toward the target by 0.05 + |speed| * 0.05 without overshooting;
        	// both sign branches give the same step, and MoveTowards sets the direction.
        	if(brzina_kretanja >0.001f || brzina_kretanja < -0.001f)
			{
			brzina_kretanja = Mathf.Lerp(brzina_kretanja, 0, 0.2f);
			if(brzina_kretanja > 0){
			obj_koji_se_pomera.localPosition = Vector3.MoveTowards(obj_koji_se_pomera.localPosition, krajnja_pozicija_objekta_koji_se_pomera, 0.05f + brzina_kretanja*0.05f);			
			
			}else if(brzina_kretanja < 0){
			obj_koji_se_pomera.localPosition = Vector3.MoveTowards(obj_koji_se_pomera.localPosition, krajnja_pozicija_objekta_koji_se_pomera, 0.05f - brzina_kretanja*0.05f);
			
			}
			
			}
			else if(brzina_kretanja < 0.001f && brzina_kretanja > -0.001f)
			{
             if (obj_koji_se_pomera.localPosition.y < 0)
             {
                 krajnja_pozicija_objekta_koji_se_pomera.y = 0;
                brzina_kretanja = 9;
             }
             else if (obj_koji_se_pomera.localPosition.y >(3.2f + 3.2f + 3.3f))
             {
                 krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f + 3.2f + 3.3f;
                 brzina_kretanja = -9;
             }
             else
             {
                      if (obj_koji_se_pomera.localPosition.y > 0 && obj_koji_se_pomera.localPosition.y < 1.65f) { krajnja_pozicija_objekta_koji_se_pomera.y = 0; brzina_kretanja = -3; }
                 else if (obj_koji_se_pomera.localPosition.y > 1.65f && obj_koji_se_pomera.localPosition.y < (3.2f)) { krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f; brzina_kretanja = 3; }
                 else if (obj_koji_se_pomera.localPosition.y > (3.2f) && obj_koji_se_pomera.localPosition.y < 4.95f){ krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f; brzina_kretanja = -3; }
                 else if (obj_koji_se_pomera.localPosition.y > (4.95f) && obj_koji_se_pomera.localPosition.y < (3.2f + 3.2f)){ krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f + 3.2f; brzina_kretanja = 3; }
                 else if (obj_koji_se_pomera.localPosition.y > (3.2f + 3.2f) && obj_koji_se_pomera.localPosition.y < 8.25f){ krajnja_pozicija_objekta_koji_se_pomera.y = 3.2f + 3.2f; brzina_kretanja = -3; }
                 else if (obj_koji_se_pomera.localPosition.y > 8.25f && obj_koji_se_pomera.localPosition.y < (3.2f + 3.2f + 3.3f)){ krajnja_pozicija_objekta_koji_se_pomera.y = (3.2f + 3.2f + 3.3f); brzina_kretanja = 3; }
                 else if (obj_koji_se_pomera.localPosition.y > (3.2f + 3.2f + 3.3f) && obj_koji_se_pomera.localPosition.y < 11.55f){ krajnja_pozicija_objekta_koji_se_pomera.y = (3.2f + 3.2f + 3.3f); brzina_kretanja = -3; }


             }

			}

			
		}
	}
	
//||||||||||||||||||-----PROMENE----
	void Promene(string rez2)
	{
			// Each list button shares its branch with a second object name, so either one makes
			// the same change. The first argument is the MenjajTeksturu4 part slot, and false
			// means step to the next texture rather than pick at random. Efekti needs at least
			// seven entries because slot 6 is used.
			if(rez2=="Dugme1Sesir" || rez2=="1KapaDug"){
			Menjaj.Promeni(0,false);
			Efekti[4].Emit(4);
			zvuci.Magija();
			
			}else if(rez2 == "Dugme2Naocare" || rez2=="2NaocareDug"){
			Menjaj.Promeni(1,false);
			Efekti[4].Emit(4);
			zvuci.Magija();
			
			}else if(rez2 == "Dugme3Majica" || rez2 == "3BluzaDug"){
			Menjaj.Promeni(2,false);
			Efekti[1].Emit(4);
			zvuci.Magija();

			}
			
			else if(rez2 == "Dugme4Suknja" || rez2 == "4SuknjaPanDug"){
			Menjaj.Promeni(3,false);
			Efekti[2].Emit(4);
			zvuci.Magija();
			
			}
			
			else if(rez2 == "Dugme5Dukserica" || rez2 == "6DuksericaDug"){
			Menjaj.Promeni(5,false);
			Efekti[1].Emit(4);
			zvuci.Magija();
			
			}
			
			else if(rez2 == "Dugme8Kajla" || rez2 == "7KajlaDug"){
			Menjaj.Promeni(6,false);
			Efekti[1].Emit(4);
			zvuci.Magija();
			
			}
			
			else if(rez2 == "Dugme5Dodaci"){
			
			}
			
			else if(rez2 == "Dugme6Cipele" || rez2 == "5CipeleDug"){
			Menjaj.Promeni(4,false);
			Efekti[3].Emit(4);
			zvuci.Magija();
			
			}
			
			
			else if(rez2 == "Dugme7Pozadine"){
			MenjajPozadinu.Promeni(false);
			Efekti[6].Emit(4);
			zvuci.Magija();
			
			}
			
			else if(rez2 == "PozadinaMenjajj"){
			MenjajPozadinu.Promeni(false);
			zvuci.Magija();
			Efekti[6].Emit(4);
			
			}
			
			else if(rez2 == "Dugme9Home"){
			// Home and Escape share the same curtain-then-reload path.
			StartCoroutine(IdiNaGlavni());
			}
			
			else if(rez2 == "Dugme8Kamera"){
			// Hides the button bar and this object and activates MenuChoose; that script's Escape
			// and close paths reactivate its Glavna and Dugmici objects.
			Dugmici.SetActive(false);
			gameObject.SetActive(false);
			MenuChoose.SetActive(true);
			}
			else if(rez2 =="Dugme11Save")
			{
			gameObject.SetActive(false);
			ZadnjiMeni.SetActive(true);
			
			}else if(rez2=="Dugme10Shuffle"){
			StartCoroutine(Shuffle());
			
			}
			else if (rez2 == "DodaciPlane")
			{
			
			}else if(rez2 == "DugmeSettings"){
            Settings_meni.SetActive(true);
            }
			
		// Runs after every call, including names that match no branch.
		Resources.UnloadUnusedAssets();
	
	}
	
//||||||||||||------SHUFFLE------
	IEnumerator Shuffle()
	{
	// Random picks for parts 0 to 6 and then the background, 0.1 s apart; the coroutine belongs to
	// this object, so deactivating it stops the sequence partway.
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
	MenjajPozadinu.Promeni(true);
	Efekti[6].Emit(4);
	}
	
//|||-------- ANIMACIJE --------
	IEnumerator IdiNaGlavni()
	{
		// The curtain is activated, and scene index 0 loads one second later.
		Zavesa.SetActive(true);
		yield return new WaitForSeconds(1.0f);
		Application.LoadLevel(0);
	}
	
	void AnimateButton(GameObject btn, int Onoff)
	{
		// Only objects whose name contains Dugme make a sound or animate. A value of 1 plays
		// DugmeAnim forward with a sound chosen by name; any other value plays it backward from
		// its end (speed -1, normalizedTime 1).
		if(Onoff == 1){
			if(btn.name.Contains("Dugme"))
			{
				if(btn.name.Contains("Shuffle"))
				{
				zvuci.PustiShuffle();
				}else if(btn.name.Contains("Home"))
				{
				zvuci.Zavesa();
				}else{
				zvuci.PustiZvukDugme();
				}
			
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
	
//|||||||_-------------izbor za sta je prst skinut

	string RaycastFunct(Vector3 tach)
	{
		
		RaycastHit hit;
		// Casts a ray from the main camera through the screen point, up to 200 units. Every caller
		// uses the hit's name as its key, so renaming scene objects changes which branch runs.
		var ray = Camera.main.ScreenPointToRay(tach + Vector3.forward*4.71f);
		if (Physics.Raycast(ray,out hit,200))
		{
			return hit.transform.name;
		}
		return string.Empty;
		
	}
}

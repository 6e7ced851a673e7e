/*
 * Animates lights by recolouring sprites. Animat walks a fixed 27-step sequence, about 16.6
 * seconds per pass. Each step tints a random subset of six sprites in one colour, sets the rest to
 * white and waits that step's time. When a pass ends, Update starts another. The slot order is
 * reshuffled after every step and on enable.
 */
using UnityEngine;
using System.Collections;

public class Svetla : MonoBehaviour {
	public SpriteRenderer[] sprajtovi;
	
	private int kontrolni_indeks;
	
	bool pusti_anim = true;

    /// <summary>
    /// Parallel arrays: entry i gives the wait after step i and that step's colour code 0, 1 or 2,
    /// so the colour array must be at least as long.
    /// </summary>
    float[] niz_sekundi_posle_koliko_se_menja_svetlo = new float[] { 1f, 1f, 1f, 1f, 1f, 0.5f, 0.5f, 1f, 
        1f, 0.2f, 0.2f, 0.2f, 0.2f, 0.2f, 1f, 1f, 0.2f, 0.2f, 0.2f, 0.5f, 0.5f, 1f, 1f, 0.5f, 0.5f, 0.5f, 0.5f};
    int[] niz_indekasa_boja = new int[] { 0, 1, 2, 0, 2, 1, 0, 2, 1, 2, 1, 0, 1, 0, 2, 0, 2, 0, 2, 1, 2, 0, 1, 2, 0, 1, 2};
    /// <summary>
    /// Permutation of sprite slots; sprajtovi needs at least six entries.
    /// </summary>
    int[] niz_za_randomizaciju = new int[] { 0, 1, 2, 3, 4, 5 };
	
	
	private void Update() {
		if (pusti_anim == true) {
            // Stopping by name first keeps a single Animat running.
            StopCoroutine("Animat");
			StartCoroutine ("Animat");
		}
	}
	

	
	IEnumerator Animat() {
		pusti_anim = false;
        for (int i = 0; i < niz_sekundi_posle_koliko_se_menja_svetlo.Length; i++ )
        {
            PromeniSvetlo(niz_indekasa_boja[i]);
            yield return new WaitForSeconds(niz_sekundi_posle_koliko_se_menja_svetlo[i]);
			
        }
		pusti_anim = true;
		yield return null;
	}

    void PromeniSvetlo(int indeks_svetla)
    {
        // Integer Range gives 2 to 5 coloured sprites; with 3, the first three slots of the
        // shuffled order are coloured.
        int kol_koliko_boji = UnityEngine.Random.Range(2, 6);
        // Codes other than 0 to 2 leave every sprite white.
        Color boja_koriscenja = Color.white;

        if (indeks_svetla == 0) // roze
        {
            boja_koriscenja = Color.magenta;
        }
        else if (indeks_svetla == 1) // zuta
        {
            boja_koriscenja = Color.yellow;
        }
        else if (indeks_svetla == 2) //plava
        {
            boja_koriscenja = Color.cyan;
        }
        

        for (int i = 0; i < niz_za_randomizaciju.Length; i++)
        {
            if (i < kol_koliko_boji)
            {
                sprajtovi[niz_za_randomizaciju[i]].color = boja_koriscenja;
            }
            else
            {
                sprajtovi[niz_za_randomizaciju[i]].color = Color.white;
            }

        }

        reshuffle(niz_za_randomizaciju);
    }
	
	void OnEnable() {
		pusti_anim = true;
		reshuffle (niz_za_randomizaciju);
	}
	
	void reshuffle ( int[] niz ) {
    // Knuth shuffle algorithm
	    for ( int t = 0; t < niz.Length; t++ ) {
	        int tmp = niz[t];
	        // r runs from t to the last index, so every ordering is equally likely.
	        int r = UnityEngine.Random.Range(t, niz.Length);
	        niz[t] = niz[r];
	        niz[r] = tmp;
	    }
	}
}

/*
 * On each enable, sets the particle renderer's sorting layer and order, and optionally picks a
 * start color from seven, since Random.Range excludes the upper bound.
 */
using UnityEngine;

public class SortingLayersParticles : MonoBehaviour {
	public string ime_lejera;
	public int rb_u_lejeru;
	public bool random_pocetna_boja;

	void OnEnable () {
		particleSystem.renderer.sortingLayerName = ime_lejera;
		particleSystem.renderer.sortingOrder = rb_u_lejeru;
		if (random_pocetna_boja) { 
			Color[] boje = new Color[]{Color.red, Color.cyan, Color.yellow, Color.blue, Color.green, Color.magenta, Color.white};
			particleSystem.startColor = boje[Random.Range(0,boje.Length)]; 
			}
	
	}
	

}

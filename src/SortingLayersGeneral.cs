/*
 * On each enable, applies the sorting layer and order, and optionally tints the material with one
 * of seven colors, index 0–6.
 */
using UnityEngine;

public class SortingLayersGeneral : MonoBehaviour {
	public string ime_lejera;
	public int rb_u_lejeru;
	public bool random_boja;

	void OnEnable () {
		renderer.sortingLayerName = ime_lejera;
		renderer.sortingOrder = rb_u_lejeru;
		if (random_boja) { 
			Color[] boje = new Color[]{Color.red, Color.cyan, Color.yellow, Color.blue, Color.green, Color.magenta, Color.white};
			renderer.material.color = boje[Random.Range(0,boje.Length)]; 
			}
	
	}
	

}

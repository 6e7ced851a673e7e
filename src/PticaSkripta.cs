using UnityEngine;
using System.Collections;

/// <summary>
/// Plays a four-frame flap animation on the renderer's material, looping for as long as the object
/// is active.
/// </summary>
public class PticaSkripta : MonoBehaviour {
	public Texture2D[] slike;
	private bool leti;

	// Use this for initialization
	void OnEnable () {
		// Reset on enable because disabling the object stops the coroutine before it clears the
		// flag.
		leti = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(!leti){
			StartCoroutine(Leti());
			}
	}
	IEnumerator Leti () {
		leti = true;
		// 40 frames at 0.1 s is about 4 seconds per run; red%4 cycles frames 0 to 3, so slike
		// needs at least four textures.
		for (int red= 0; red<40; red++) {
			renderer.material.mainTexture = slike[red%4];
			yield return new WaitForSeconds (0.1f);
			}
		leti = false;
		}
}

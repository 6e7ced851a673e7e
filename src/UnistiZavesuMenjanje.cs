/*
 * If an object named ZavesaIzPrve exists, plays its ZavesaNaGore animation, waits one second and
 * destroys it; otherwise the coroutine ends at once.
 */
using UnityEngine;
using System.Collections;

public class UnistiZavesuMenjanje : MonoBehaviour {
	// Use this for initialization
	void Start () {
		StartCoroutine (SkloniZavesu ());	
	}

	IEnumerator SkloniZavesu (){
		if (GameObject.Find ("ZavesaIzPrve") != null) {
			GameObject.Find ("ZavesaIzPrve").animation.Play ("ZavesaNaGore");
		
	
			yield return new WaitForSeconds(1.0f);
			Destroy (GameObject.Find ("ZavesaIzPrve"));
		}
		yield return null;
	}
}

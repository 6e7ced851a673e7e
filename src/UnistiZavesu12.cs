/*
 * On the first scene start in a process, this only clears the static PrviPut flag. On later starts
 * it plays ZavesaNaGore on ZavesaMenjanje and destroys that object one second later.
 */
using UnityEngine;
using System.Collections;

public class UnistiZavesu12 : MonoBehaviour {

	public static bool PrviPut = true;

	// Use this for initialization
	void Start () {
		if (!PrviPut) {
			StartCoroutine(SkloniZavesu());
			}
			else{
				PrviPut=false;
			}
	}
	IEnumerator SkloniZavesu(){
		GameObject.Find("ZavesaMenjanje").animation.Play("ZavesaNaGore");
		yield return new WaitForSeconds(1);
		Destroy(GameObject.Find("ZavesaMenjanje"));
		}
}

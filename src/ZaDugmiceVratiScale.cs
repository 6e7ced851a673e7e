/*
 * Sets local scale to one on every enable, undoing any earlier scaling.
 */
using UnityEngine;

public class ZaDugmiceVratiScale : MonoBehaviour {
	
	void OnEnable () {
		
		
		transform.localScale = new Vector3(1f,1f,1f);
		
		
	
	}
}

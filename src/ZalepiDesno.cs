/*
 * At Start, sets x to the world point of screen pixel (Screen.width, 0).
 */
using UnityEngine;

public class ZalepiDesno : MonoBehaviour {
	
	void Start () {
		transform.position=new Vector3(Camera.main.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x,transform.position.y, transform.position.z);
		
	}
}

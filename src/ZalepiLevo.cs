/*
 * At Start, sets x to the world point of screen pixel (0, 0).
 */
using UnityEngine;

public class ZalepiLevo : MonoBehaviour {

	void Start () {
		transform.position=new Vector3(Camera.main.ScreenToWorldPoint(new Vector3(0,0,0)).x,transform.position.y, transform.position.z);
		}
}

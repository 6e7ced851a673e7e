/*
 * On start, passes the TextMesh text once through ArabicFixer.Fix and writes the result back.
 */
using UnityEngine;

public class arabic_name : MonoBehaviour {
	
	void Start () {
		
		transform.GetComponent<TextMesh>().text=ArabicSupport.ArabicFixer.Fix(transform.GetComponent<TextMesh>().text);
	}
	
void Update () {
	}
}

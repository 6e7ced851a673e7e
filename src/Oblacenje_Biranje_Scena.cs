using UnityEngine;

/// <summary>
/// Has no behaviour; Update is empty.
/// </summary>
public class Oblacenje_Biranje_Scena : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
	}
	
	
}

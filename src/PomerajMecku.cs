/*
 * Lets touches move, scale and rotate the Mecka transform. A first touch that begins over an
 * object named Mecka1 records the finger's world point and the object's position, and the object
 * then follows that finger. A second touch beginning while that hit is remembered snapshots
 * distance, angle, scale and rotation; later frames scale and rotate relative to that snapshot
 * while still following the first finger. All state resets once no fingers remain.
 */
using UnityEngine;

public class PomerajMecku : MonoBehaviour {
		/// <summary>
		/// At most one mode is set at a time: JedanDole for dragging, DvaDole for pinch and twist.
		/// </summary>
		private bool JedanDole = false;	
		private bool DvaDole = false;
		public Transform Mecka;
		private string rez;
	
		private Vector3 PozicijaPrviTouch;
		private Vector3 PozicijaDrugiTouch;
	
	 	private Vector3 PocetnaPozicijaMecka;
	 	private float PocetnoRastojanje;
		private float pocetnaDuzina;
		private float pocetnaVisina;
	
		private float PocetnaRotacija;
		
		private float PocetniUgao;
		private float PocetniScale = 2f;
	
	// Use this for initialization
	void Start () {
		PocetnaRotacija = Mecka.rotation.eulerAngles.z;
	}
	
	// Update is called once per frame
	void Update () {
		for(int i=0;i<Input.touchCount;i++){
			if(Input.GetTouch(i).phase == TouchPhase.Began){
				if(i == 0){
					rez = RaycastFunct(Input.mousePosition);
					if(rez == "Mecka1"){
						PozicijaPrviTouch = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
						PocetnaPozicijaMecka = Mecka.position;
					
						PocetniScale = Mecka.localScale.x;
					
						JedanDole = true;
					}
	
				}else if(i == 1 && rez == "Mecka1"){
					PozicijaDrugiTouch = Camera.main.ScreenToWorldPoint(Input.GetTouch(1).position);
				
					pocetnaDuzina = PozicijaDrugiTouch.x - PozicijaPrviTouch.x;
					pocetnaVisina = PozicijaDrugiTouch.y - PozicijaPrviTouch.y;
				
					// Angle of the line from the first finger to the second, in degrees, between
					// -180 and 180.
					PocetniUgao = Mathf.Atan2(pocetnaVisina, pocetnaDuzina) * 180f/Mathf.PI;
				
					PocetnoRastojanje = Vector3.Distance(PozicijaPrviTouch,PozicijaDrugiTouch);
					PocetniScale = Mecka.localScale.x;
						
					PocetnaRotacija = Mecka.rotation.eulerAngles.z;
					
					JedanDole = false;
					DvaDole = true;
				}
			}
		}
			
		if(Input.touchCount == 0){
			PocetniScale = Mecka.localScale.x;
			JedanDole = false;
			DvaDole = false;
			rez = string.Empty;
		}
		
		
		if(JedanDole){
			// Adding the finger's world-space displacement to the start position keeps the grabbed
			// point under the finger.
			Mecka.position = PocetnaPozicijaMecka + (Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position) - PozicijaPrviTouch);
		}
		else if(DvaDole && Input.touchCount > 1){
			
			float rastojanje = Vector3.Distance(Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position),Camera.main.ScreenToWorldPoint(Input.GetTouch(1).position));
			
			
			// Scale is proportional to finger spread: start distance 2, start scale 2 and current
			// distance 3 give 3, then clamped to 0.5 to 20.
			float scale = rastojanje * PocetniScale / PocetnoRastojanje;
			
			scale = Mathf.Clamp(scale, 0.5f,20f);
			
			Mecka.localScale = new Vector3(scale, scale, 1f);
		
			
			
			Vector3 prvi = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
			Vector3 drugi = Camera.main.ScreenToWorldPoint(Input.GetTouch(1).position);
			Mecka.position = PocetnaPozicijaMecka + (prvi - PozicijaPrviTouch);
				
			
			
				float duzina = drugi.x - prvi.x;
				float visina = drugi.y - prvi.y;
				
				float ugao = Mathf.Atan2(visina, duzina) * 180f/Mathf.PI;
			
				// Rotation adds the change in finger angle: a start angle of 30 and a current
				// angle of 75 turn the object 45 degrees past its starting rotation.
				Mecka.rotation = Quaternion.Euler(0f, 0f, PocetnaRotacija + (ugao - PocetniUgao));
			
			
		}
		
	}

	private string RaycastFunct(Vector3 tach){
		RaycastHit hit;
		// Returns the name of the first collider hit within 200 units, or an empty string.
		Ray ray = Camera.main.ScreenPointToRay(tach + (Vector3.forward * 4.71f)); 
		if (Physics.Raycast(ray, out hit, 200f)){
			return hit.transform.name;
	   	}
		
		return string.Empty;
	}
}

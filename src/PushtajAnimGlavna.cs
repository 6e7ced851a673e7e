/*
 * Plays idle animations in a loop. Update starts a PustiAnimaciju cycle whenever MozeAnim is set.
 * Each cycle waits 2.5 to 4 seconds, draws a number from 0 to 9 that decides whether a blink, the
 * head clip and talking run, waits again and then re-arms MozeAnim.
 */
using UnityEngine;
using System.Collections;

public class PushtajAnimGlavna : MonoBehaviour {
	public GameObject Mecka;
	public GameObject OciOtvorene;
	public GameObject OciZatvorene;
	public GameObject UstaOtvorena;
	public GameObject UstaZatvorena;
	
	
	public Transform GlavaPivot;
	
	private int r_b_scene;
	public GameObject Animacije_Pricanja;
	
	
	bool MozeAnim = true;
	
	// Use this for initialization
	void Start () {
		r_b_scene = Application.loadedLevel;
	
	}
	
	 private void OnEnable(){
		// Disabling the object stops the running cycle before it sets MozeAnim again.
		MozeAnim = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(MozeAnim){
			// Cleared before starting, so only one cycle runs at a time.
			MozeAnim = false;
			StartCoroutine(PustiAnimaciju());
		}
	}
	
	IEnumerator PustiAnimaciju(){
		MozeAnim = false;
			
		yield return new WaitForSeconds(UnityEngine.Random.Range(2.5f,4f));
		
		int Random_za_oci = UnityEngine.Random.Range(0,10);
		// For example, 6 blinks, plays the head clip and sends Drobi; 7 only blinks; 0 only plays
		// the head clip; 5 only blinks.
		if(Random_za_oci > 4)
		StartCoroutine(Trepni());
		
		if(Random_za_oci % 2 == 0)
		StartCoroutine(Zevaj());
		
		if(Random_za_oci == 1 || Random_za_oci == 3 || Random_za_oci == 6 || Random_za_oci == 8 || Random_za_oci == 9)
		Animacije_Pricanja.SendMessage("Drobi", Random_za_oci);
		
		yield return new WaitForSeconds(UnityEngine.Random.Range(2.5f,4f));
		
		
		MozeAnim = true;
	}
	
	IEnumerator Trepni(){
		OciOtvorene.SetActive(false);
		
		for(int i=0;i<OciZatvorene.transform.childCount;i++){
			OciZatvorene.transform.GetChild(i).gameObject.SetActive(false);
		}
		
		// One randomly chosen closed-eye child is shown, so OciZatvorene needs at least one child.
		OciZatvorene.transform.GetChild(UnityEngine.Random.Range(0,OciZatvorene.transform.childCount)).gameObject.SetActive(true);
		OciZatvorene.SetActive(true);
		
		yield return new WaitForSeconds(0.3f);
		
		OciOtvorene.SetActive(true);
		OciZatvorene.SetActive(false);
	}
	
	
	IEnumerator Zevaj(){
		// The clip name comes from the loaded scene index, such as Glava2 in scene 2; the wait
		// then lasts for the clip's length.
		GlavaPivot.animation.Play("Glava" + r_b_scene.ToString());
		
		yield return new WaitForSeconds(GlavaPivot.animation["Glava" + r_b_scene.ToString()].length);
	}
}

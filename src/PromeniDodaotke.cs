/*
 * Shows one child of this transform at a time and moves the Efekat particle system onto it.
 * Promeni steps to the next child or a random one and emits four particles there; Promeni_start
 * makes the same selection without emitting. Both need at least one child.
 */
using UnityEngine;

public class PromeniDodaotke : MonoBehaviour {
	public ParticleSystem Efekat;
	public int red_broj;
	
	// Use this for initialization
	void Start () {
	
	}
	
	
	public void Promeni (bool shuffle) {
		
		if(shuffle == false){
			
			red_broj = red_broj +  1;
			
			// The index may reach childCount, one past the last child; that value is later shown
			// as child 0.
			if(red_broj > transform.childCount){
				red_broj = 0;
			}
			
		}else{
				
			// Integer Random.Range excludes its upper bound, so any child from 0 to childCount-1
			// can be picked, including the current one.
			red_broj = UnityEngine.Random.Range(0,transform.childCount);
		}
		
		for(int i=0;i<transform.childCount;i++){
			transform.GetChild(i).gameObject.SetActive(false);
			
		}
		
		// With three children, red_broj 2 steps to 3, which equals childCount, so child 0 is shown
		// and red_broj is reset to 0; the next call then shows child 1.
		if(red_broj != transform.childCount){
			transform.GetChild(red_broj).gameObject.SetActive(true);
			Efekat.transform.position = transform.GetChild(red_broj).position;
			Efekat.Emit(4);
		}else{
			red_broj = 0;
			transform.GetChild(red_broj).gameObject.SetActive(true);
			Efekat.transform.position = transform.GetChild(red_broj).position;
			Efekat.Emit(4);
		}
	}
	
	public void Promeni_start (bool shuffle) {
		
		if(shuffle == false){
			
			red_broj = red_broj +  1;
			
			if(red_broj > transform.childCount){
				red_broj = 0;
			}
			
		}else{
				
			red_broj = UnityEngine.Random.Range(0,transform.childCount);
		}
		
		for(int i=0;i<transform.childCount;i++){
			transform.GetChild(i).gameObject.SetActive(false);
			
		}
		
		if(red_broj != transform.childCount){
			transform.GetChild(red_broj).gameObject.SetActive(true);
			Efekat.transform.position = transform.GetChild(red_broj).position;
		}else{
			red_broj = 0;
			transform.GetChild(red_broj).gameObject.SetActive(true);
			Efekat.transform.position = transform.GetChild(red_broj).position;
		}
	}
}

/*
 * Plays one of six named animation clips, picked at random, at 1.3 times normal speed on this
 * object's Animation component. It also offers one parameterless method per assigned AudioSource,
 * and each plays its clip only while the static SoundHolderBiranje.zvuk flag is true.
 */
using UnityEngine;

public class Anim_pricanje_1 : MonoBehaviour {

	private string[] nazivi_animacija = new string[] {"Zenska_1_0", "Zenska_1_1", "Zenska_1_2", "Zenska_1_3", "Zenska_1_4", "Zenska_1_5"};
	
	public AudioSource zvuk_amazing;
	public AudioSource zvuk_awesome;
	public AudioSource zvuk_i_like_my_new_clothes;
	public AudioSource zvuk_i_look_fabulous;
	public AudioSource zvuk_lets_have_some_fun;
	public AudioSource zvuk_this_is_amazing;
	
	
	//*************************************************//
	//*************************************************//	
	public void Drobi(int neki_parametar) {
	
			// Random.Range with int arguments excludes its upper bound, so the index runs from 0
			// to 5 and always points at an existing name in the array.
			int rb_animacije = Random.Range(0, nazivi_animacija.Length);			
			
			// The speed is set on the chosen clip's state before Play, so that run of the clip
			// goes at 1.3 times its normal rate.
			animation[nazivi_animacija[rb_animacije]].speed = 1.3f;			
			animation.Play(nazivi_animacija[rb_animacije]);
								
		
		}	
	
	public void Pusti_amazing () {	
		// Each Pusti_ method plays its own AudioSource only when SoundHolderBiranje.zvuk is true;
		// otherwise the call does nothing.
		if(SoundHolderBiranje.zvuk) zvuk_amazing.Play();			
	}
	
	public void Pusti_Awesome () {
		if(SoundHolderBiranje.zvuk) zvuk_awesome.Play();			
	}
	
	public void Pusti_I_like_my_new_clothes () {
		if(SoundHolderBiranje.zvuk) zvuk_i_like_my_new_clothes.Play();			
	}
	
	public void Pusti_I_look_fabulous () {
		if(SoundHolderBiranje.zvuk) zvuk_i_look_fabulous.Play();			
	}
	
	public void Pusti_lets_have_some_fun () {
		if(SoundHolderBiranje.zvuk) zvuk_lets_have_some_fun.Play();			
	}
	
	public void Pusti_this_is_amazing () {
		if(SoundHolderBiranje.zvuk) zvuk_this_is_amazing.Play();			
	}	
	//---------------------------------------------//
	
}

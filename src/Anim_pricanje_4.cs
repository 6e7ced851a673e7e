/*
 * Plays one of six named animation clips, picked at random, at normal speed on this object's
 * Animation component. It also exposes one method per assigned AudioSource, and each plays its
 * clip only while the static SoundHolderBiranje.zvuk flag is true.
 */
using UnityEngine;

public class Anim_pricanje_4 : MonoBehaviour {

	private string[] nazivi_animacija = new string[] {"Muski_1_0", "Muski_1_1", "Muski_1_2", "Muski_1_3", "Muski_1_4", "Muski_1_5"};
	
	public AudioSource zvuk_amazing;
	public AudioSource zvuk_awesome;
	public AudioSource zvuk_bring_the_fun_in;
	public AudioSource zvuk_lets_change_my_style;
	public AudioSource zvuk_lets_prepare_for_the_party;
	public AudioSource zvuk_i_like_my_new_style;
	
	
	//*************************************************//
	//*************************************************//	
	public void Drobi(int neki_parametar) {

			// The int overload of Random.Range excludes the upper bound, so the result is 0 to 5,
			// a valid index into the six names.
			int rb_animacije = Random.Range(0, nazivi_animacija.Length);
			
			// Speed is written to that clip's state before Play, resetting it to 1.0 for this run.
			animation[nazivi_animacija[rb_animacije]].speed = 1.0f;
			animation.Play(nazivi_animacija[rb_animacije]);
								
		
		}	
	
	public void Pusti_amazing () {	
		// Each Pusti_ method plays its AudioSource only if SoundHolderBiranje.zvuk is true;
		// otherwise it does nothing.
		if(SoundHolderBiranje.zvuk) zvuk_amazing.Play();			
	}
	
	public void Pusti_Awesome () {
		if(SoundHolderBiranje.zvuk) zvuk_awesome.Play();			
	}
	
	public void Pusti_Bring_the_fun_in () {
		if(SoundHolderBiranje.zvuk) zvuk_bring_the_fun_in.Play();			
	}
	
	public void Pusti_Lets_change_my_style () {
		if(SoundHolderBiranje.zvuk) zvuk_lets_change_my_style.Play();			
	}
	
	public void Pusti_lets_prepare_for_the_party () {
		if(SoundHolderBiranje.zvuk) zvuk_lets_prepare_for_the_party.Play();			
	}
	
	public void Pusti_i_like_my_new_style () {
		if(SoundHolderBiranje.zvuk) zvuk_i_like_my_new_style.Play();			
	}
	//---------------------------------------------//
	
}

/*
 * Bridges to the current Android activity. Each outgoing method gets UnityPlayer.currentActivity
 * through JNI and calls a Java method by name, some with a path string. The using blocks dispose
 * both JNI references after each call. The last two methods receive results the other way:
 * PutanjaSlike forwards an image path to UcitavanjeGame, and UcitaneReklame sets the shared
 * ad-availability flag.
 */
using UnityEngine;

public class Komunikacija : MonoBehaviour {

	/// <summary>
	/// Static, so any script can read it without a reference. It stays false until UcitaneReklame
	/// receives "ima".
	/// </summary>
	public static bool imaReklame = false;
	public GameObject UcitavanjeGame;


	// Use this for initialization
	void Start () {
	
	}

	public void Reklame()
	{
		using (AndroidJavaClass unityPlayer = new  AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			
			using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				currentActivity.Call("Reklame");
			}
		}
	}
	public void DrugeReklame()
	{
		using (AndroidJavaClass unityPlayer = new  AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			
			using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				currentActivity.Call("DrugeReklame");
			}
		}
	}
	/// <summary>
	/// The Java method name differs from this one: it calls "OceniIgricu".
	/// </summary>
	public void Oceni()
	{
		using (AndroidJavaClass unityPlayer = new  AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			
			using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				currentActivity.Call("OceniIgricu");
			}
		}
	}
	/// <summary>
	/// This calls "PrekiniReklame". It is reached by name through SendMessage, as BiranjeGlavna
	/// does with "UgasiReklame".
	/// </summary>
	public void UgasiReklame()
	{
		using (AndroidJavaClass unityPlayer = new  AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			
			using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				currentActivity.Call("PrekiniReklame");
			}
		}
	}
	public void MoreApps()
	{
		using (AndroidJavaClass unityPlayer = new  AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			
			using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				currentActivity.Call("MoreApps");
			}
		}
	}
	public void Facebook(string putanja){
		using (AndroidJavaClass unityPlayer = new  AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			
			using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				currentActivity.Call("Facebook",putanja);
			}
		}
	
	}

	public void Wallpaper(string putanja){
		using (AndroidJavaClass unityPlayer = new  AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			
			using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				currentActivity.Call("Wallpaper",putanja);
			}
		}
	
	}
	public void SaveToSD(string putanja){
		using (AndroidJavaClass unityPlayer = new  AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			
			using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				currentActivity.Call("SaveToSD",putanja);
			}
		}
	
	}

	/// <summary>
	/// The Java side is called as "ShareObican", with the file path as its only argument.
	/// </summary>
	public void Share(string putanja){
		using (AndroidJavaClass unityPlayer = new  AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			
			using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				currentActivity.Call("ShareObican",putanja);
			}
		}
	
	}
	/// <summary>
	/// This calls "pickImage" and returns right away. No path is returned here; a chosen path comes
	/// back separately as a string argument to PutanjaSlike.
	/// </summary>
	public void UcitajSliku()
	{
		using (AndroidJavaClass unityPlayer = new  AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			
			using (AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				currentActivity.Call("pickImage");
			}
		}

	}
	public void PutanjaSlike(string path){

		// Sends the path to the "SlikaPutanja" method on UcitavanjeGame, which in UcitavanjeSlike
		// starts loading that file.
		UcitavanjeGame.SendMessage("SlikaPutanja",path);
		
		}
public void UcitaneReklame(string arg){

		// Only the exact string "ima" sets the flag; any other value, including empty or null,
		// clears it.
		if (arg == "ima") {
			imaReklame=true;
			} 
			else {
			imaReklame = false;
			}
}
}

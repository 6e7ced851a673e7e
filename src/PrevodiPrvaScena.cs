/*
 * Fills the scene's TextMesh labels with strings from a per-language XML resource. Lokalizuj reads
 * "setovan_jezik", writing "Engleski" if it is unset, and picks a resource file from it. It then
 * copies chosen child nodes of the document's first node into Tekstovi, and it runs in Start and
 * again whenever another script sends it the message. Thai switches every label to the Thai font
 * and material, other languages use the normal ones, and Arabic texts are then reshaped by
 * SrediArapski.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class PrevodiPrvaScena : MonoBehaviour {
	public TextMesh[] Tekstovi;
	private TextAsset aset;
	private bool test = false;
	public Font Normalan;
	public Font thaiFont;
	public Material NormalanMat, ThaiMat;

	/// <summary>
	/// Maps label i to a child node index, so Tekstovi may hold at most 11 entries; for example,
	/// Tekstovi[6] shows child 25 and Tekstovi[7] shows child 24.
	/// </summary>
	private int[] niz_indekasa_u_xml_u  = new int[]{ 13, 19, 20, 21, 22, 23, 25, 24, 26, 40, 40}; 
	
	// Use this for initialization
	void Start () {
		Lokalizuj ();
	}

	public void Lokalizuj(){
		if (!PlayerPrefs.HasKey("setovan_jezik")) {
			PlayerPrefs.SetString("setovan_jezik","Engleski");
		}

		string jezik = PlayerPrefs.GetString ("setovan_jezik");
		string sta_da_ubacim = string.Empty;


		// Any language name not listed loads local_en.
		switch (jezik) {
			case "Engleski":
				sta_da_ubacim = "local_en";
				break;
			case "Francuski":
				sta_da_ubacim = "local_fr";
				break;
			case "Ruski":
				sta_da_ubacim = "local_ru";
				break;
			case "Spanski":
				sta_da_ubacim = "local_es";
				break;
			case "Nemacki":
				sta_da_ubacim = "local_de";
				break;
			case "Portugalski":
				sta_da_ubacim = "local_pt";
				break;
			case "Holandski":
				sta_da_ubacim = "local_nl";
				break;
			case "Danski":
				sta_da_ubacim = "local_da";
				break;
			case "Poljski":
				sta_da_ubacim = "local_pl";
				break;
			case "Italijanski":
				sta_da_ubacim = "local_it";
				break;
			case "Tajlandski":
				sta_da_ubacim = "local_ta";
				break;
			case "Turski":
				sta_da_ubacim = "local_tr";
				break;
			case "Vijetnamski":
				sta_da_ubacim = "local_vi";
				break;
			case "Malezijski":
				sta_da_ubacim = "local_ms";
				break;
			case "Arapski":
				sta_da_ubacim = "local_ar";
				break;
			case "Srpski":
				sta_da_ubacim = "local_sr";
				break;
			case "Hrvatski":
				sta_da_ubacim = "local_hr";
				break;
				case "Grcki":
				sta_da_ubacim = "local_el";
				break;
				
			case "Indonezanski":
				sta_da_ubacim = "local_in";
				break;
			default:
				sta_da_ubacim = "local_en";
				break;
		}

		Debug.Log ("menja jezik, ime jezika je : " + jezik + " a ime fajla je : " + sta_da_ubacim);


		if (!test) {

			// The resource must exist under Resources/Lokalizacija and parse as XML.
			aset = (TextAsset) Resources.Load ("Lokalizacija/" + sta_da_ubacim);
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(aset.ToString());
			XmlNode node = doc.FirstChild;
			
			if(jezik != "Tajlandski"){
				// Both branches make the same assignments, so the result does not depend on the
				// first label's current material.
				if(Tekstovi[0].renderer.material != ThaiMat){
					for(int i = 0; i < Tekstovi.Length; i++){
						Tekstovi[i].renderer.material = NormalanMat;
						Tekstovi[i].font = Normalan;
						Tekstovi[i].text = node.ChildNodes[niz_indekasa_u_xml_u[i]].InnerText;
					}
				}else{
					for(int i = 0; i < Tekstovi.Length; i++){
						Tekstovi[i].renderer.material = NormalanMat;
						Tekstovi[i].font = Normalan;
						Tekstovi[i].text = node.ChildNodes[niz_indekasa_u_xml_u[i]].InnerText;
					}
				}	
				
			}else // IF THAI
			{
				if(Tekstovi[0].renderer.material != ThaiMat){
					for(int i = 0; i < Tekstovi.Length; i++){
						Tekstovi[i].renderer.material = ThaiMat;
						Tekstovi[i].font = thaiFont;
						Tekstovi[i].text = node.ChildNodes[niz_indekasa_u_xml_u[i]].InnerText;
					}
				}else{
					for(int i = 0; i < Tekstovi.Length; i++){
						Tekstovi[i].renderer.material = ThaiMat;
						Tekstovi[i].font = thaiFont;
						Tekstovi[i].text = node.ChildNodes[niz_indekasa_u_xml_u[i]].InnerText;
					}
				}
			} //end of thai
			
			//provera za arapski
			if(sta_da_ubacim == "local_ar"){
				SrediArapski();
			 }
		}
	}

	/// <summary>
	/// Runs after the texts are set and passes each one through ArabicFixer.Fix, except the label
	/// mapped to node 26, which keeps its text as loaded.
	/// </summary>
	public void SrediArapski(){
		for (int i = 0; i < Tekstovi.Length; i++) {
			if(niz_indekasa_u_xml_u[i] != 26){ // tardis
				Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
			}
		}
		
	}






}

/*
 * Fills this scene's TextMesh labels from a language XML file. The language name saved in
 * PlayerPrefs, defaulting to Engleski, is mapped to a file in Resources/Lokalizacija and parsed.
 * Each label gets the text of a child of the document's first node, chosen through an index table.
 * Thai swaps in its own font and material and leaves the label mapped to child 26 untouched;
 * Arabic text is then passed through ArabicFixer.Fix.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class PrevodiDrugaScena : MonoBehaviour {
	public TextMesh[] Tekstovi;
	private TextAsset aset;
	private bool test;
    /// <summary>
    /// Entry i is the XML child index for Tekstovi[i], so Tekstovi[6] shows child 12; the table
    /// must be at least as long as Tekstovi.
    /// </summary>
    int[] niz_indekasa_u_xml_u = new int[] { 0, 1, 2, 3, 4, 5, 12, 7, 8, 9, 10, 11, 12, 13, 19, 20, 21, 22, 23, 24, 25, 26, 27, 29, 16, 17 };
	
	public Font Normalan;
	public Font thaiFont;
	
	public Material NormalanMat;
	public Material ThaiMat;
	// Use this for initialization
	void Start () {
		Lokalizuj();
	}
	
	
	
	
	
	
	
	
	private void Lokalizuj(){
		if(!PlayerPrefs.HasKey("setovan_jezik")){
			// Storing the default means later reads always find a saved language.
			PlayerPrefs.SetString("setovan_jezik", "Engleski");
		}
		
		
		string jezik = PlayerPrefs.GetString("setovan_jezik");
		
		

		
		string jezik_za_load = string.Empty;
		
		// An unlisted language falls back to the English file.
		switch(jezik){
		case "Engleski" :
            jezik_za_load = "local_en";
			break;
		case "Francuski" :
            jezik_za_load = "local_fr";
			break;
		case "Ruski" :
            jezik_za_load = "local_ru";
			break;
		case "Spanski" :
            jezik_za_load = "local_es";
			break;
		case "Nemacki":
            jezik_za_load = "local_de";
			break;
		case "Portugalski":
            jezik_za_load = "local_pt";
			break;
		case "Holandski":
            jezik_za_load = "local_nl";
			break;
		case "Danski":
            jezik_za_load = "local_da";
			break;
		case "Poljski":
            jezik_za_load = "local_pl";
			break;
		case "Italijanski":
            jezik_za_load = "local_it";
			break;
		case "Tajlandski":
            jezik_za_load = "local_ta";
			break;
		case "Turski":
            jezik_za_load = "local_tr";
			break;
		case "Vijetnamski":
            jezik_za_load = "local_vi";
			break;
		case "Malezijski":
            jezik_za_load = "local_ms";
			break;
		case "Arapski":
            jezik_za_load = "local_ar";
			break;
		case "Srpski":
            jezik_za_load = "local_sr";
			break;
		case "Hrvatski":
            jezik_za_load = "local_hr";
			break;
		case "Grcki":
            jezik_za_load = "local_el";
			break;
		case "Indonezanski":
            jezik_za_load = "local_in";
			break;
		default:
            jezik_za_load = "local_en";
			break;
		}
		
		if(!test){
				// Resources.Load takes a path without extension, relative to a Resources folder.
				aset = (TextAsset)Resources.Load ("Lokalizacija/" + jezik_za_load);
				
				XmlDocument doc = new XmlDocument();
				
				doc.LoadXml(aset.ToString());
				
				
				XmlNode node = doc.FirstChild;

            // Non-Thai languages always reset font and material, which undoes an earlier switch to
            // the Thai set.
            if (jezik != "Tajlandski"){
                for (int i = 0; i < Tekstovi.Length; i++)
                {
                    Tekstovi[i].renderer.material = NormalanMat;
                    Tekstovi[i].font = Normalan;
                    Tekstovi[i].text = node.ChildNodes[niz_indekasa_u_xml_u[i]].InnerText;
                }
				
			}else{
				// When the first label already uses ThaiMat, only the texts are replaced.
				if(Tekstovi[0].renderer.material != ThaiMat){
		            for (int i = 0; i < Tekstovi.Length; i++)
		            {   
						// In Thai, the label mapped to child 26 keeps its current font, material
						// and text.
						if(niz_indekasa_u_xml_u[i] != 26){
			                Tekstovi[i].renderer.material = ThaiMat;
			                Tekstovi[i].font = thaiFont;
			                Tekstovi[i].text = node.ChildNodes[niz_indekasa_u_xml_u[i]].InnerText;
						}
		            }
				}else{
		            for (int i = 0; i < Tekstovi.Length; i++)
		            {   
						if(niz_indekasa_u_xml_u[i] != 26){
							Tekstovi[i].text = node.ChildNodes[niz_indekasa_u_xml_u[i]].InnerText;
						}
		            }
					
				}
					
			}
			
			// Runs after the texts are set, because SrediArapski reshapes the text already in each
			// label.
			if(jezik_za_load == "local_ar"){
				
				SrediArapski();
				
			}
		
	  }
	

	}
	/// <summary>
	/// Rewrites each label's current text through ArabicFixer.Fix, skipping the label mapped to
	/// child 26.
	/// </summary>
	public void SrediArapski(){
		for(int i=0;i<Tekstovi.Length;i++){
					if(niz_indekasa_u_xml_u[i] != 26){
						Tekstovi[i].text = ArabicFixer.Fix(Tekstovi[i].text);
					}
		}
	}
}

/*
 * Stores a language choice and asks xmlholderobj to apply it.
 */
using UnityEngine;

public class ZaLokalizaciju : MonoBehaviour {
	public GameObject xmlholderobj;

	/// <summary>
	/// Known names pass through unchanged, "Vietnamski" is stored as "Vijetnamski", and anything
	/// else, null included, becomes "Engleski", so the stored value always matches a case in
	/// PrevodiPrvaScena's switch.
	/// </summary>
	private void Lokalizacija(string koji_je_jezik){
		string jezik = string.Empty;
		switch (koji_je_jezik) {
			case "Engleski":
				jezik = koji_je_jezik;
				break;
			case "Francuski":
				jezik =  koji_je_jezik;
				break;
			case "Ruski":
				jezik =  koji_je_jezik;
				break;
			case "Spanski":
				jezik =  koji_je_jezik;
				break;
			case "Nemacki":
				jezik =  koji_je_jezik;
				break;
			case "Portugalski":
				jezik =  koji_je_jezik;
				break;
			case "Holandski":
				jezik =  koji_je_jezik;
				break;
			case "Danski":
				jezik =  koji_je_jezik;
				break;
			case "Poljski":
				jezik =  koji_je_jezik;
				break;
			case "Italijanski":
				jezik =  koji_je_jezik;
				break;
			case "Tajlandski":
				jezik =  koji_je_jezik;
				break;
			case "Grcki":
				jezik =  koji_je_jezik;
				break;

			case "Vietnamski":
				jezik =  "Vijetnamski";
				break;
				
			case "Malezijski":
				jezik =  koji_je_jezik;
				break;
				
			case "Arapski":
				jezik =  koji_je_jezik;
				break;
				
			case "Srpski":
				jezik =  koji_je_jezik;
				break;
				
			case "Hrvatski":
				jezik =  koji_je_jezik;
				break;
			case "Indonezanski":
				jezik =  koji_je_jezik;
				break;
				
			default:
				jezik = "Engleski";
				break;
		}
		
		PlayerPrefs.SetString("setovan_jezik",jezik);
		// RequireReceiver makes Unity log an error when no component on xmlholderobj has a
		// Lokalizuj method.
		xmlholderobj.SendMessage("Lokalizuj", SendMessageOptions.RequireReceiver);
	}


}

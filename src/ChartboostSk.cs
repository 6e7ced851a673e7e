/*
 * Escape sends UgasiReklame to Komunikacija; the ChartboostPrikazan and ChartboostSklonjen message
 * handlers ignore their string and switch kolajder on and off.
 */
using UnityEngine;

public class ChartboostSk : MonoBehaviour {
    public GameObject kolajder;
    public GameObject Komunikacija;
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Komunikacija.SendMessage("UgasiReklame");
        }
	}

    void ChartboostSklonjen(string s)
    {
        kolajder.SetActive(false);
    }
    void ChartboostPrikazan(string s)
    {
        kolajder.SetActive(true);
    }
}

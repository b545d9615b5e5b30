/*
 * Hides the help pages, found by name, and turns back on the BoutonAcceuil colliders that PageAide
 * disabled.
 */
using UnityEngine;

public class PageAideRetour : MonoBehaviour {

	void OnMouseUpAsButton()
	{
		GameObject.Find("PageAideFR").SetActive(false);
		GameObject.Find("PageAideEN").SetActive(false);
		
		
		GameObject[] BoutonUpgardeSpe = GameObject.FindGameObjectsWithTag("BoutonAcceuil");
		foreach(GameObject goBouton in BoutonUpgardeSpe)
		{
			if(goBouton.GetComponent<BoxCollider>())
			goBouton.GetComponent<BoxCollider>().enabled = true;
		}
	
	}
}

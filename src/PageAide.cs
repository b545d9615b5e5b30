/*
 * Opens both help pages with the English sprite hidden, so French shows first, and disables the
 * colliders on BoutonAcceuil-tagged buttons so they can't be clicked through.
 */
using UnityEngine;

public class PageAide : MonoBehaviour {
	public GameObject PageFR;
	public GameObject PageEN;
	
	void OnMouseUpAsButton()
	{
		PageFR.SetActive(true);
		PageEN.SetActive(true);
		PageEN.GetComponentInChildren<SpriteRenderer>().enabled = false;
		
		GameObject[] BoutonUpgardeSpe = GameObject.FindGameObjectsWithTag("BoutonAcceuil");
		foreach(GameObject goBouton in BoutonUpgardeSpe)
		{
			if(goBouton.GetComponent<BoxCollider>())
			goBouton.GetComponent<BoxCollider>().enabled = false;
		}
	}
}

/*
 * Opens the exit window: disables every "BoutonAcceuil"-tagged collider so the home buttons stop
 * reacting, hides the "Cagnotte" text, and shows "FenetreSortie" with its collider and that of
 * "FenetreSortieRetour".
 */
using UnityEngine;

public class FenetreExit : MonoBehaviour
{
	
	void OnMouseUpAsButton()
	{
		/*Disable boutons acceuil*/
		GameObject[] Boutons = GameObject.FindGameObjectsWithTag("BoutonAcceuil");
		
		
		foreach (GameObject bouton in Boutons)
		{
			// Tagged objects without a BoxCollider are skipped.
			if(bouton.GetComponent<BoxCollider>())
				bouton.GetComponent<BoxCollider>().enabled = false;
		}

		GameObject.Find("Cagnotte").GetComponentInChildren<GUIText>().enabled = false;
		GameObject.Find("FenetreSortie").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("FenetreSortieRetour").GetComponent<BoxCollider>().enabled = true;
		GameObject.Find("FenetreSortie").GetComponent<BoxCollider>().enabled = true;

	}
}

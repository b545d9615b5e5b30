/*
 * Closes the exit window opened by FenetreExit: re-enables every "BoutonAcceuil" collider with no
 * unlock check, unlike BoutonRetour, shows the "Cagnotte" text, and hides "FenetreSortie" and both
 * window colliders.
 */
using UnityEngine;

public class FenetreExitRetour : MonoBehaviour
{
	void OnMouseUpAsButton()
	{
		// Enable boutons acceuil
		GameObject[] boutons = GameObject.FindGameObjectsWithTag("BoutonAcceuil");
		
		foreach (GameObject bouton in boutons)
		{
			if(bouton.GetComponent<BoxCollider>())
				bouton.GetComponent<BoxCollider>().enabled = true;
		}
		
		GameObject.Find("Cagnotte").GetComponentInChildren<GUIText>().enabled = true;
		GameObject.Find("FenetreSortie").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("FenetreSortieRetour").GetComponent<BoxCollider>().enabled = false;
		GameObject.Find("FenetreSortie").GetComponent<BoxCollider>().enabled = false;
	}
}

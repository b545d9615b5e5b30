/*
 * Closes the shop page: re-enables the colliders of "BoutonAcceuil"-tagged buttons, gating
 * "Warrior" and "Fun" on their unlock preferences, hides "PageShop" and this button, and shows the
 * "Cagnotte" sprite and text again.
 */
using UnityEngine;

public class BoutonRetour : MonoBehaviour {

	private GameObject goPageInfo;
	private GameObject goPageShop;
	// Use this for initialization
	void Start () {
		
	}

	void OnMouseUpAsButton()
	{
		goPageShop = GameObject.Find ("PageShop");
		 
		/*Enable boutons acceuil*/
		GameObject[] Boutons = GameObject.FindGameObjectsWithTag("BoutonAcceuil");
		
		Debug.Log (PlayerPrefs.GetInt("UnlockedFun"));
		foreach (GameObject bouton in Boutons)
		{
			if(bouton.GetComponent<BoxCollider>())
			{
				// Only a stored value of exactly 1 unlocks; a missing key reads as 0 and leaves
				// the collider off.
				if (bouton.name == "Warrior")
				{
					if (PlayerPrefs.GetInt("UnlockedWarrior") == 1)
						bouton.GetComponent<BoxCollider>().enabled = true;
					else
						bouton.GetComponent<BoxCollider>().enabled = false;
				}
				else if (bouton.name == "Fun")
				{
					if (PlayerPrefs.GetInt("UnlockedFun") == 1)
						bouton.GetComponent<BoxCollider>().enabled = true;
					else 
						bouton.GetComponent<BoxCollider>().enabled = false;
				}
				else 
					bouton.GetComponent<BoxCollider>().enabled = true;
			}
		}
		goPageShop.SetActive(false);
		// The button hides its sprite and collider, so it takes no further clicks until something
		// else enables them.
		GetComponent<SpriteRenderer>().enabled = false;
		GetComponent<BoxCollider>().enabled = false;

		GameObject.Find("Cagnotte").GetComponentInChildren<SpriteRenderer>().enabled = true;
		GameObject.Find("Cagnotte").GetComponentInChildren<GUIText>().enabled = true;

	}
}

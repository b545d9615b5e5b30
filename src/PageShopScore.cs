/*
 * Opens the shop page from the score screen. Start caches and hides "PageShop" and
 * "BoutonRetourShop" and publishes this component as the static instance. A press goes through
 * OnMouseUpAsButton for collider clicks or OnClick for the NGUI path, and both have the same body.
 * It records whether the next button's collider was enabled, disables every "BoutonAcceuil"
 * button, hides the medals and the scoreAdd text, and shows the page and its back button.
 * PageShopScoreRetour reads the recorded flag through instance.
 */
using UnityEngine;

/* Script Mouse Up */

public class PageShopScore : MonoBehaviour {
	
	private GameObject goPageShop;
	private GameObject goBoutonRetour;
	public GameObject 	scoreAdd;
	public SpriteRenderer[] 	goMedaille;

	public static PageShopScore instance;

	public BoxCollider boxNextButton;

	public bool bBoxNextButtonActive;
	// Use this for initialization
	void Start () {

		// GameObject.Find only sees active objects, so Start must run while both objects are still
		// active. Once they are deactivated here, they are reachable only through these cached
		// fields.
		instance = this;
		goPageShop = GameObject.Find("PageShop");
		goPageShop.SetActive(false);

		goBoutonRetour = GameObject.Find("BoutonRetourShop");
		goBoutonRetour.SetActive(false);
	}
	
	void OnMouseUpAsButton ()
	{

		// When boxNextButton is unassigned, bBoxNextButtonActive keeps its previous value.
		if(boxNextButton)
		{
		if(boxNextButton.enabled)
			bBoxNextButtonActive = true;
		else
			bBoxNextButtonActive = false;
		}
		GameObject[] Boutons = GameObject.FindGameObjectsWithTag("BoutonAcceuil");
		
		foreach(GameObject bouton in Boutons)
		{
			// Each button is blocked both at its collider and through ActiveButton's Activate
			// flag; either component may be absent.
			if (bouton.GetComponent<BoxCollider>())
				bouton.GetComponent<BoxCollider>().enabled = false;
				
			if (bouton.GetComponent<ActiveButton>())
				bouton.GetComponent<ActiveButton>().Activate = false;
		}

			foreach(SpriteRenderer medaille in goMedaille)
			{
				medaille.enabled = false;
			}

		goPageShop.SetActive(true);

		goBoutonRetour.SetActive(true);
		scoreAdd.guiText.enabled = false;
	}
	void OnClick ()
	{

		if(boxNextButton)
		{
		if(boxNextButton.enabled)
			bBoxNextButtonActive = true;
		else
			bBoxNextButtonActive = false;
		}
		GameObject[] Boutons = GameObject.FindGameObjectsWithTag("BoutonAcceuil");
		
		foreach(GameObject bouton in Boutons)
		{
			if (bouton.GetComponent<BoxCollider>())
				bouton.GetComponent<BoxCollider>().enabled = false;
				
			if (bouton.GetComponent<ActiveButton>())
				bouton.GetComponent<ActiveButton>().Activate = false;
		}
		
		foreach(SpriteRenderer medaille in goMedaille)
		{
			medaille.enabled = false;
		}

		goPageShop.SetActive(true);
		
		goBoutonRetour.SetActive(true);
		scoreAdd.guiText.enabled = false;
	}
}

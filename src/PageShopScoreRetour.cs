/*
 * Closes the shop page by undoing what PageShopScore did. It re-enables the colliders and
 * ActiveButton flags of every "BoutonAcceuil" object and shows the medals and the scoreAdd text
 * again. It then hides PageShop and deactivates its own object. OnMouseUpAsButton and OnClick
 * share the same body.
 */
using UnityEngine;

public class PageShopScoreRetour : MonoBehaviour 
{
	
	private GameObject 		goPageShop;
	public GameObject 		scoreAdd;
	public SpriteRenderer[] 	goMedaille;
	public BoxCollider boxNextButton;
	// Use this for initialization
	void Start ()
	{
	// Find returns null for inactive objects, so this depends on PageShop being active when Start
	// runs.
	goPageShop = GameObject.Find("PageShop");
		
	}
	
	void OnMouseUpAsButton ()
	{
		GameObject[] Boutons = GameObject.FindGameObjectsWithTag("BoutonAcceuil");
		
		foreach(GameObject bouton in Boutons)
		{
			if (bouton.GetComponent<BoxCollider>())
				bouton.GetComponent<BoxCollider>().enabled = true;
				
			if (bouton.GetComponent<ActiveButton>())
				bouton.GetComponent<ActiveButton>().Activate = true;
		}
		// The loop above may have re-enabled the next button's collider. This turns it off again
		// when PageShopScore recorded it as disabled at the moment the shop opened.
		if(PageShopScore.instance)
			if(!PageShopScore.instance.bBoxNextButtonActive)
				boxNextButton.enabled = false;
		foreach(SpriteRenderer medaille in goMedaille)
		{
			medaille.enabled = true;
		}

		// The "BoutonFindePartie_03" collider is disabled on close whenever that object can be
		// found.
		GameObject goBoutonFin = GameObject.Find("BoutonFindePartie_03");
		if(goBoutonFin)
			goBoutonFin.GetComponent<BoxCollider>().enabled = false;

		goPageShop.SetActive(false);

		// Deactivating this object stops further presses until something activates it again.
		gameObject.SetActive(false);
		scoreAdd.guiText.enabled = true;

	}

	void OnClick ()
	{
		GameObject[] Boutons = GameObject.FindGameObjectsWithTag("BoutonAcceuil");
		
		foreach(GameObject bouton in Boutons)
		{
			if (bouton.GetComponent<BoxCollider>())
				bouton.GetComponent<BoxCollider>().enabled = true;
				
			if (bouton.GetComponent<ActiveButton>())
				bouton.GetComponent<ActiveButton>().Activate = true;
		}
		if(PageShopScore.instance)
			if(!PageShopScore.instance.bBoxNextButtonActive)
				boxNextButton.enabled = false;
		foreach(SpriteRenderer medaille in goMedaille)
		{
			medaille.enabled = true;
		}
		
		GameObject goBoutonFin = GameObject.Find("BoutonFindePartie_03");
		if(goBoutonFin)
			goBoutonFin.GetComponent<BoxCollider>().enabled = false;
		
		goPageShop.SetActive(false);
		
		gameObject.SetActive(false);
		scoreAdd.guiText.enabled = true;
	}
}

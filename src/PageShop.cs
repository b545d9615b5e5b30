/*
 * Opens the shop page. Start finds PageShop and the shared back button and then deactivates the
 * page, so PageShop must be active in the scene at startup, because GameObject.Find returns only
 * active objects. A click disables every home-button collider, activates the page, and shows the
 * back button together with its collider.
 */
using UnityEngine;

public class PageShop : MonoBehaviour {
	private GameObject goPageShop;
	private GameObject goBoutonRetour;
	public GameObject goNgui;
	
	void Start () {
		goPageShop = GameObject.Find("PageShop");
		goBoutonRetour = GameObject.Find("BoutonRetourShop");
		goPageShop.SetActive(false);
	}
	
	void OnMouseUpAsButton(){
		GameObject[] ListeBoutonAccueil = GameObject.FindGameObjectsWithTag("BoutonAcceuil");
		
		foreach (GameObject goBoutonAcceuil in ListeBoutonAccueil){
			if(goBoutonAcceuil.GetComponent<BoxCollider>()){
				goBoutonAcceuil.GetComponent<BoxCollider>().enabled = false;
			}
		}

		goPageShop.SetActive(true);
		goBoutonRetour.GetComponent<SpriteRenderer>().enabled = true;
		goBoutonRetour.GetComponent<BoxCollider>().enabled = true;
	}

	void OnClick(){
		GameObject[] ListeBoutonAccueil = GameObject.FindGameObjectsWithTag("BoutonAcceuil");
		
		foreach (GameObject goBoutonAcceuil in ListeBoutonAccueil){
			if(goBoutonAcceuil.GetComponent<BoxCollider>()){
				goBoutonAcceuil.GetComponent<BoxCollider>().enabled = false;
			}
		}

		// goNgui is hidden only in the level-choice scene; PageInfoRetour shows it again there.
		if(Application.loadedLevelName == "SceneChoixLevel"){
			goNgui.SetActive(false);
		}
		goPageShop.SetActive(true);
		goBoutonRetour.GetComponent<SpriteRenderer>().enabled = true;
		goBoutonRetour.GetComponent<BoxCollider>().enabled = true;
	}
}

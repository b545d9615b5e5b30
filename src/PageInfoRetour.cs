/*
 * Closes the info and shop pages and restores the home screen. It re-enables the home-button
 * colliders, hides and stops the credit texts and the Version label, deactivates the shop page,
 * hides this back button and shows the coin counters again. The mouse path also hides the info
 * page and moves both credit texts back to their starting heights. The OnClick path instead
 * reactivates Ngui in the level-choice scene and closes any explanation bubble that is still
 * shown. Start caches the objects by name and must run before either handler.
 */
using UnityEngine;

public class PageInfoRetour : MonoBehaviour {
	private GameObject goPageInfo;
	private GameObject goPageInfoCredit;
	private GameObject goPageInfoCredit2;
	private GameObject goPageShop;
	public GameObject Ngui;
	private GameObject goVersion;
	private GameObject goCagnotte;
	private GameObject goPiece;
	
	
	void Start () {
		goPageShop = GameObject.Find("PageShop");
		goPageInfoCredit = GameObject.Find("TexteCredits");
		goPageInfoCredit2 = GameObject.Find("TexteCredits2");
		goCagnotte = GameObject.Find("Cagnotte");
		goPiece = GameObject.Find("Piece");
		goVersion = GameObject.Find("Version");
	}
	
	void OnMouseUpAsButton(){
		// PageInfo is looked up again on every click rather than cached in Start.
		goPageInfo = GameObject.Find("PageInfo");
		GameObject[] ListeBoutonAccueil = GameObject.FindGameObjectsWithTag("BoutonAcceuil");
		
		foreach (GameObject goBoutonAcceuil in ListeBoutonAccueil){
			if(goBoutonAcceuil.GetComponent<BoxCollider>()){
				goBoutonAcceuil.GetComponent<BoxCollider>().enabled = true;
			}
		}
		
		if(goPageInfoCredit){
			goPageInfoCredit.GetComponent<SpriteRenderer>().enabled = false;
			goPageInfoCredit.GetComponent<ScrollCredit>().enabled = false;
			if(goVersion){goVersion.guiText.enabled = false;}
			// Placing the texts at y = -2 and y = -11 means their next scroll starts from these
			// heights, 9 units apart.
			goPageInfoCredit.transform.localPosition = new Vector3(0, -2f, 0);
		}
		if(goPageInfoCredit2){
			goPageInfoCredit2.GetComponent<SpriteRenderer>().enabled = false;
			goPageInfoCredit2.GetComponent<ScrollCredit>().enabled = false;
			goPageInfoCredit2.transform.localPosition = new Vector3(0, -11f, 0);
		}

		goPageInfo.GetComponent<SpriteRenderer>().enabled = false;
		// The shop page is deactivated even when only the info page was open, so one button closes
		// either page.
		goPageShop.SetActive(false);
		
		// The back button hides itself and its collider here, so PageInfo or PageShop must enable
		// both again before it can be used.
		GetComponent<SpriteRenderer>().enabled = false;
		GetComponent<BoxCollider>().enabled = false;

		if(goCagnotte.GetComponentInChildren<SpriteRenderer>()){
			goCagnotte.GetComponentInChildren<SpriteRenderer>().enabled = true;
		}
		if(goCagnotte.GetComponentInChildren<GUIText>()){
			goCagnotte.GetComponentInChildren<GUIText>().enabled = true;
		}
		if(goPiece){goPiece.guiText.enabled = true;}
	}

	void OnClick(){
		GameObject[] ListeBoutonAccueil = GameObject.FindGameObjectsWithTag("BoutonAcceuil");
		
		foreach (GameObject goBoutonAcceuil in ListeBoutonAccueil){
			if(goBoutonAcceuil.GetComponent<BoxCollider>()){
				goBoutonAcceuil.GetComponent<BoxCollider>().enabled = true;
			}
		}
		
		if(goPageInfoCredit){
			goPageInfoCredit.GetComponent<SpriteRenderer>().enabled = false;
			goPageInfoCredit.GetComponent<ScrollCredit>().enabled = false;
			if(goVersion){goVersion.guiText.enabled = false;}
		}
		if(goPageInfoCredit2){
			goPageInfoCredit2.GetComponent<SpriteRenderer>().enabled = false;
			goPageInfoCredit2.GetComponent<ScrollCredit>().enabled = false;
		}
		goPageShop.SetActive(false);
		
		GetComponent<SpriteRenderer>().enabled = false;
		GetComponent<BoxCollider>().enabled = false;
		
		if(goCagnotte.GetComponentInChildren<SpriteRenderer>()){
			goCagnotte.GetComponentInChildren<SpriteRenderer>().enabled = true;
		}
		if(goCagnotte.GetComponentInChildren<GUIText>()){
			goCagnotte.GetComponentInChildren<GUIText>().enabled = true;
		}
		if(goPiece){goPiece.guiText.enabled = true;}

		// Ngui is reactivated only in SceneChoixLevel, the same scene where PageShop deactivates
		// it.
		if(Application.loadedLevelName == "SceneChoixLevel"){
			Ngui.SetActive(true);
		}

		// Fin is called only on bubbles whose SpriteRenderer is enabled, and every object tagged
		// Bulle must carry both a SpriteRenderer and a BulleExplicative.
		GameObject[] ListeBulle = GameObject.FindGameObjectsWithTag("Bulle");
		foreach(GameObject go in ListeBulle){
			if(go.GetComponent<SpriteRenderer>().enabled){
				go.GetComponent<BulleExplicative>().Fin();
			}
		}
	}
}

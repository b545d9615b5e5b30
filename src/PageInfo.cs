/*
 * Opens the info and credits page over the home screen. It hides the coin counters, shows the page
 * background and its back button, starts both scrolling credit texts, and disables every
 * home-button collider so clicks cannot reach the buttons underneath. The same steps run when this
 * object is clicked, or once from Start when the saved FinWarrior flag is 1; the flag is then
 * reset to 0, so that value opens the page automatically only once. Start must run first because
 * it caches the scene objects found by name, and PageInfoRetour reverses these changes.
 */
using UnityEngine;

public class PageInfo : MonoBehaviour {
	private GameObject goPageInfo;
	private GameObject goPageInfoCredit;
	private GameObject goPageInfoCredit2;
	private GameObject goBoutonRetour;
	private GameObject goCagnotte;
	private GameObject goPiece;
	private GameObject goVersion;
	
	void Start () {
		goPageInfo = GameObject.Find("PageInfo");
		goPageInfoCredit = GameObject.Find("TexteCredits");
		goPageInfoCredit2 = GameObject.Find("TexteCredits2");
		goBoutonRetour = GameObject.Find("BoutonRetourShop");
		goCagnotte = GameObject.Find("Cagnotte");
		goPiece = GameObject.Find("Piece");
		goVersion = GameObject.Find("Version");

		// GetInt returns 0 for a key that was never saved, so the page opens here only after
		// something has stored 1.
		if(PlayerPrefs.GetInt("FinWarrior") == 1){
			PlayerPrefs.SetInt("FinWarrior",0);
			DisplayPageInfo();
		}
	}

	void OnMouseUpAsButton(){
		GameObject[] ListeBoutonAccueil = GameObject.FindGameObjectsWithTag("BoutonAcceuil");

		foreach (GameObject goBoutonAcceuil in ListeBoutonAccueil){
			// Only tagged objects that carry a BoxCollider are changed; any other tagged object is
			// skipped.
			if(goBoutonAcceuil.GetComponent<BoxCollider>()){
				goBoutonAcceuil.GetComponent<BoxCollider>().enabled = false;
			}
		}
		
		// The credit texts and the Version label are optional, so the page still opens in a scene
		// that lacks them.
		if(goPageInfoCredit){
			goPageInfoCredit.GetComponent<SpriteRenderer>().enabled = true;
			goPageInfoCredit.GetComponent<ScrollCredit>().enabled = true;
			if(goVersion){goVersion.guiText.enabled = true;}
		}
		if(goPageInfoCredit2){
			goPageInfoCredit2.GetComponent<SpriteRenderer>().enabled = true;
			goPageInfoCredit2.GetComponent<ScrollCredit>().enabled = true;
		}
		
		// PageInfo, BoutonRetourShop, Cagnotte and Piece are not null-checked, so they must exist
		// when Start runs.
		goPageInfo.GetComponent<SpriteRenderer>().enabled = true;
		goBoutonRetour.GetComponent<SpriteRenderer>().enabled = true;
		goBoutonRetour.GetComponent<BoxCollider>().enabled = true;

		if(goCagnotte.GetComponentInChildren<SpriteRenderer>()){
			goCagnotte.GetComponentInChildren<SpriteRenderer>().enabled = false;
		}
		if(goCagnotte.GetComponentInChildren<GUIText>()){
			goCagnotte.GetComponentInChildren<GUIText>().enabled = false;
		}
		
		if(goPiece.GetComponent<GUIText>()){
			goPiece.GetComponent<GUIText>().enabled = false;
		}
	}
	
	/// <summary>
	/// Runs the same sequence as the click handler and is used for the automatic opening from
	/// Start.
	/// </summary>
	void DisplayPageInfo(){
		GameObject[] ListeBoutonAccueil = GameObject.FindGameObjectsWithTag("BoutonAcceuil");
		
		foreach (GameObject goBoutonAcceuil in ListeBoutonAccueil){
			if(goBoutonAcceuil.GetComponent<BoxCollider>()){
				goBoutonAcceuil.GetComponent<BoxCollider>().enabled = false;
			}
		}
		
		if(goPageInfoCredit){
			goPageInfoCredit.GetComponent<SpriteRenderer>().enabled = true;
			goPageInfoCredit.GetComponent<ScrollCredit>().enabled = true;
			if(goVersion){goVersion.guiText.enabled = true;}
		}
		if(goPageInfoCredit2){
			goPageInfoCredit2.GetComponent<SpriteRenderer>().enabled = true;
			goPageInfoCredit2.GetComponent<ScrollCredit>().enabled = true;
		}
		
		goPageInfo.GetComponent<SpriteRenderer>().enabled = true;
		goBoutonRetour.GetComponent<SpriteRenderer>().enabled = true;
		goBoutonRetour.GetComponent<BoxCollider>().enabled = true;

		if(goCagnotte.GetComponentInChildren<SpriteRenderer>()){
			goCagnotte.GetComponentInChildren<SpriteRenderer>().enabled = false;
		}
		if(goCagnotte.GetComponentInChildren<GUIText>()){
			goCagnotte.GetComponentInChildren<GUIText>().enabled = false;
		}
		
		if(goPiece.GetComponent<GUIText>()){
			goPiece.GetComponent<GUIText>().enabled = false;
		}
	}
}

using UnityEngine;

public class IsLoaded : MonoBehaviour {
	GameObject Chargement;
	
	// Use this for initialization
	void Start () {
		Chargement = GameObject.Find ("Chargement");
	}
	
	// Update is called once per frame


	void Update () {
		// Hides the loading sprite once no level load is in progress.
		if(!Application.isLoadingLevel)
		Chargement.GetComponent<SpriteRenderer>().enabled=false;
	}
}

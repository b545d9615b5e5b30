/*
 * A pickup that appears with a puff of smoke and vanishes after Duration seconds unless an animal
 * touches it first. When an unpicked animal whose name starts with AnimalDroit or AnimalGauche
 * stays in its trigger, it hides, plays its sound and moves every HorsEnclos-tagged animal of that
 * side into the matching pen. Moved animals lose Seek and can no longer be picked. They switch to
 * the Enclos sorting layer and get a pen check from MouseDrag. In World8Ciel they are also
 * scattered, shrunk and parented to the pen.
 */
using UnityEngine;

public class CadeauxArgent : MonoBehaviour {
	
	public float Duration = 2;
	/// <summary>
	/// Static, so every pickup shares the pen bounds written by the latest Awake; the pen methods
	/// reread them before each use.
	/// </summary>
	private static Bounds EnclosDroit;
	private static Bounds EnclosGauche;
	private float TimerFix;
	public GameObject PrefabFumeeApparition;
	private AudioSource Bruitage;
	private SpriteRenderer SRCadeau;
	
	/// <summary>
	/// True only in World8Ciel; it selects the scattered, shrunken, parented placement in the pen.
	/// </summary>
	private bool bIsCielLevel;
	private ControlAnimal ControlAnimalScript;
	
	GameObject GoEnclosDroit;
	GameObject GoEnclosGauche;
	
	void Awake ()
	{
		Bruitage = this.GetComponent<AudioSource>();
		GoEnclosDroit = GameObject.Find("DropEnclosDroit");
		GoEnclosGauche = GameObject.Find("DropEnclosGauche");
		EnclosDroit = GoEnclosDroit.collider.bounds;
		EnclosGauche = GoEnclosGauche.collider.bounds;
	}

	void Start () {
		
		SRCadeau = gameObject.GetComponent<SpriteRenderer>();
		TimerFix = Time.fixedTime;
		Instantiate (PrefabFumeeApparition, transform.position, Quaternion.identity); 
		
		if (Application.loadedLevelName == "World8Ciel")
		{
			bIsCielLevel = true;
		}
		else 
		{
			bIsCielLevel = false;
		}
	}
	
	void OnTriggerStay(Collider other) 
	{
		// The length check lets both Substring calls run, since the AnimalGauche test needs 12
		// characters.
		if (other.gameObject.name.Length >= 12)
		{
			// Disabling this pickup's sphere collider stops further trigger stays, so one touch
			// moves the animals only once.
			if(other.gameObject.name.Substring(0,11) == "AnimalDroit" && other.gameObject.GetComponent<ControlAnimal>().Picked == false)
			{
				gameObject.GetComponent<SphereCollider>().enabled = false;
				SRCadeau.enabled = false;
				// Sound plays unless BoutonSons is saved as 0.
				if (PlayerPrefs.GetInt ("BoutonSons") != 0) Bruitage.Play();
				RangerDansEnclosDroit();
			}
			else if(other.gameObject.name.Substring(0,12) == "AnimalGauche" && other.gameObject.GetComponent<ControlAnimal>().Picked == false)
			{
				gameObject.GetComponent<SphereCollider>().enabled = false;
				SRCadeau.enabled = false;
				if (PlayerPrefs.GetInt ("BoutonSons") != 0) Bruitage.Play();
				RangerDansEnclosGauche();
			}
		}
	}

	void RangerDansEnclosDroit()
	{
		// Every out-of-pen animal is scanned and the name prefix selects this side, so one pickup
		// gathers all right-side animals at once.
		GameObject[] GOAnimal = GameObject.FindGameObjectsWithTag("HorsEnclos");
		bool bFumeeFaite = false;

		foreach (GameObject GOSelected in GOAnimal) {
			
			if (GOSelected != null && GOSelected.name.Substring(0,11) == "AnimalDroit"  )
			{
				// Rereading the pen collider's bounds each time places animals at the pen's
				// current centre.
				EnclosDroit = GoEnclosDroit.collider.bounds;
				
				// Smoke at the old spot appears only for animals that carry a SphereCollider.
				if(GOSelected.GetComponent<SphereCollider>()) Instantiate(PrefabFumeeApparition, GOSelected.transform.position, Quaternion.identity); 

				if (!bIsCielLevel){
					GOSelected.transform.position = EnclosDroit.center;
					} else {
					// In the sky level each animal lands up to 1.5 units away from the pen centre
					// on x and y, and its MouseDrag is flagged with bPrisCadeau.
					GOSelected.transform.position = EnclosDroit.center + new Vector3(Random.Range(-1.5f,1.5f), Random.Range(-1.5f,1.5f), 0);
					GOSelected.GetComponent<MouseDrag>().bPrisCadeau = true;
					}				
				
				// Only the first animal moved gets a second puff of smoke at its new spot.
				if (!bFumeeFaite){
					Instantiate(PrefabFumeeApparition, GOSelected.transform.position, Quaternion.identity); 
					bFumeeFaite = true;
				}
				
				ControlAnimalScript = GOSelected.GetComponent<ControlAnimal>();
				ControlAnimalScript.CanPick = false;
				
				GOSelected.GetComponent<Animator>().SetBool("Enclos", true);
				
				if(bIsCielLevel)
				{
					// Scale is divided by 1.5, so 1.5 becomes 1. The collider is turned off,
					// movement stops, and the pen becomes the parent so the animal moves with it.
					GOSelected.transform.localScale = GOSelected.transform.localScale / 1.5f;
					GOSelected.transform.gameObject.GetComponent<SphereCollider>().enabled = false;
					ControlAnimalScript.IsMoving = false;
					GOSelected.transform.parent = GoEnclosDroit.transform;
					}
					
				// Removing Seek and clearing its animator flag ends seeking for an animal put into
				// the pen.
				if (GOSelected.GetComponent<Seek>())
				{
					GOSelected.GetComponent<Animator>().SetBool("Seek", false);
					Destroy(GOSelected.GetComponent<Seek>());
				}


			// Layer 9, the Enclos sorting layer and order -1 draw the animal as part of the pen.
			GOSelected.layer = 9;
			GOSelected.renderer.sortingLayerName="Enclos";
			GOSelected.renderer.sortingOrder = -1;

			GOSelected.GetComponent<MouseDrag>().TestAnimalDroitDansBonEnclos();
			}
		}
		Instantiate (PrefabFumeeApparition, transform.position, Quaternion.identity); 
		SRCadeau.enabled = false;
		// A last puff of smoke marks the spot, and the pickup is removed half a second later.
		Destroy(gameObject, 0.5f);
	}
	
	
	

	
	/// <summary>
	/// Mirror of RangerDansEnclosDroit for AnimalGauche animals and the left pen, ending with
	/// TestAnimalGaucheDansBonEnclos.
	/// </summary>
	void RangerDansEnclosGauche()
	{
		GameObject[] GOAnimal = GameObject.FindGameObjectsWithTag("HorsEnclos");
		bool bFumeeFaite = false;

		foreach (GameObject GOSelected in GOAnimal) {
			if (GOSelected != null && GOSelected.name.Substring(0,12) == "AnimalGauche" )
			{
				
				EnclosGauche = GoEnclosGauche.collider.bounds;

				if(GOSelected.GetComponent<SphereCollider>()) Instantiate(PrefabFumeeApparition, GOSelected.transform.position, Quaternion.identity); 

				if (!bIsCielLevel){
					GOSelected.transform.position = EnclosGauche.center;
				} else {
					GOSelected.transform.position = EnclosGauche.center + new Vector3(Random.Range(-1.5f,1.5f), Random.Range(-1.5f,1.5f), 0);
					GOSelected.GetComponent<MouseDrag>().bPrisCadeau = true;
				}

				if (!bFumeeFaite){
					Instantiate(PrefabFumeeApparition, GOSelected.transform.position, Quaternion.identity); 
					bFumeeFaite = true;
				}
				ControlAnimalScript = GOSelected.GetComponent<ControlAnimal>();
				ControlAnimalScript.CanPick = false;

				GOSelected.GetComponent<Animator>().SetBool("Enclos", true);

				if(bIsCielLevel)
				{
					GOSelected.transform.localScale = GOSelected.transform.localScale / 1.5f;
					GOSelected.transform.gameObject.GetComponent<SphereCollider>().enabled = false;
					ControlAnimalScript.IsMoving = false;
					GOSelected.transform.parent = GoEnclosGauche.transform;
				}


				if (GOSelected.GetComponent<Seek>())
				{
					GOSelected.GetComponent<Animator>().SetBool("Seek", false);
					Destroy(GOSelected.GetComponent<Seek>());
				}

			GOSelected.layer = 9;
			GOSelected.renderer.sortingLayerName="Enclos";
			GOSelected.renderer.sortingOrder = -1;

			GOSelected.GetComponent<MouseDrag>().TestAnimalGaucheDansBonEnclos();




			}
		}
		SRCadeau.enabled = false;
		Instantiate (PrefabFumeeApparition, transform.position, Quaternion.identity); 
		Destroy(gameObject, 0.5f);
	}
	
	void Update () {
		// After Duration seconds of fixed time since Start, the pickup hides, puffs smoke and is
		// destroyed half a second later. Resetting TimerFix keeps this from firing again every
		// frame during that half second.
		if(Time.fixedTime > TimerFix + Duration)
		{
			SRCadeau.enabled = false;
			Instantiate (PrefabFumeeApparition, transform.position, Quaternion.identity); 
			Destroy(gameObject, 0.5f);
			TimerFix = Time.fixedTime;
		}	
	}
}

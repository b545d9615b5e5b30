/*
 * A gift pickup: when any animal that is not being held stays in its trigger, every object tagged
 * HorsEnclos is penned at once, not only the one that touched the gift. Each object goes to the
 * right or left pen by its name prefix. In World8Ciel it also gets a random offset, is shrunk and
 * is parented to the pen. Smoke appears where each animal stood if it has a SphereCollider, and
 * once per pen at the first arrival. Awake and Start must run first to find the pens and stamp the
 * time. Without a touch, the gift expires after Duration seconds.
 */
using UnityEngine;

public class CadeauxOr : MonoBehaviour {

	public float Duration = 2.0f;//le temps d'activation.
	private float TimerFix;

	public GameObject PrefabFumeeApparition;

	private AudioSource Bruitage;

	private SpriteRenderer SRCadeau;

	private static Bounds EnclosDroit;
	private static Bounds EnclosGauche;

	private bool bIsCielLevel;

	private ControlAnimal ControlAnimalScript;

	private GameObject GoEnclosDroit;
	private GameObject GoEnclosGauche;


	void Awake()
	{
		Bruitage = GetComponent<AudioSource> ();
		
		GoEnclosDroit = GameObject.Find("DropEnclosDroit");
		GoEnclosGauche = GameObject.Find("DropEnclosGauche");
		
		EnclosDroit = GoEnclosDroit.collider.bounds;
		EnclosGauche = GoEnclosGauche.collider.bounds;
	}

	void Start()
	{
		SRCadeau = gameObject.GetComponent<SpriteRenderer> ();
		
		TimerFix = Time.fixedTime;

		Instantiate(PrefabFumeeApparition, transform.position,Quaternion.identity);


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


		if (other.gameObject.name.Length > 6) {
		
			if (other.gameObject.name.Substring(0,6) == "Animal")
			{
				if (!other.gameObject.GetComponent<ControlAnimal>().Picked)
				{
					// Turning off the trigger stops later physics steps from calling this again.
					gameObject.GetComponent<SphereCollider>().enabled = false;
					SRCadeau.enabled = false;

					if (PlayerPrefs.GetInt("BoutonSons") != 0) {
						Bruitage.Play ();
					}

					// The touching animal is not passed on. RangerDansEnclos searches the scene by
					// tag instead, so the animal that touched the gift is moved only if it carries
					// the HorsEnclos tag.
					RangerDansEnclos();
		
				}
			}

		}
	}


	void RangerDansEnclos()
	{
		
		GameObject[] GoTabLVL;

		// If nothing has the tag, the loop is skipped, but the gift still smokes, hides and is
		// destroyed below.
		GoTabLVL = GameObject.FindGameObjectsWithTag("HorsEnclos");
		// Each flag lets only the first animal sent to its pen spawn the arrival smoke. Example:
		// three right-side animals give one smoke at the right pen, not three.
		bool bToutScaleModif = false;
		bool bToutScaleModif2 = false;
		
		foreach (GameObject Animal in GoTabLVL)
		{
			if (Animal!= null)
			{
				// Every HorsEnclos object needs a name of at least 12 characters, because both
				// prefix tests run on each one.
				if (Animal.name.Substring(0,11) == "AnimalDroit")
				{
					EnclosDroit = GoEnclosDroit.collider.bounds;

					// Spawned only for animals that have a SphereCollider component, whether or
					// not it is enabled.
					if (Animal.GetComponent<SphereCollider>())
					{
						Instantiate(PrefabFumeeApparition, Animal.transform.position,Quaternion.identity);//avant le changement de position.
					}

					if (!bIsCielLevel)
					{
						Animal.transform.position = EnclosDroit.center;
					}
					else
					{
						// Each animal gets its own offset of up to 1.5 units on x and y, so
						// animals sent together are spread around the pen centre instead of
						// stacking on it.
						Animal.transform.position = EnclosDroit.center + new Vector3 (Random.Range (-1.5f, 1.5f), Random.Range (-1.5f, 1.5f), 0.0f);
						Animal.GetComponent<MouseDrag>().bPrisCadeau = true;
					}


					if (bToutScaleModif == false)
					{
						Instantiate(PrefabFumeeApparition, Animal.transform.position,Quaternion.identity);
						bToutScaleModif = true;
					}

					ControlAnimalScript = Animal.GetComponent<ControlAnimal>();
					ControlAnimalScript.CanPick = false;
					Animal.GetComponent<Animator>().SetBool("Enclos",true);

					if (bIsCielLevel) {
						Animal.transform.localScale /= 1.5f;//On adapte la taille pour être dans l'enclos.
						Animal.transform.gameObject.GetComponent<SphereCollider> ().enabled = false;
						ControlAnimalScript.IsMoving = false;
						Animal.transform.parent = GoEnclosDroit.transform;
					}


					if (Animal.GetComponent<Seek>())
					{
						Animal.GetComponent<Animator>().SetBool("Seek",false);
						Destroy (Animal.GetComponent<Seek>());
					}

					// Layer 9, sorting order -1 and the Enclos sorting layer are set for every
					// penned animal. MouseDrag then checks the placement.
					Animal.layer = 9;
					Animal.renderer.sortingLayerName = "Enclos";
					Animal.renderer.sortingOrder = -1;
					Animal.GetComponent<MouseDrag>().TestAnimalDroitDansBonEnclos();

				}
				if (Animal.name.Substring(0,12) == "AnimalGauche")
				{
					EnclosGauche = GoEnclosGauche.collider.bounds;

					if (Animal.GetComponent<SphereCollider>())
					{
						Instantiate(PrefabFumeeApparition, Animal.transform.position,Quaternion.identity);
	
					}

					if (!bIsCielLevel)
					{
						Animal.transform.position = EnclosGauche.center;
					}
					else
					{
						Animal.transform.position = EnclosGauche.center + new Vector3 (Random.Range (-1.5f, 1.5f), Random.Range (-1.5f, 1.5f), 0.0f);
						Animal.GetComponent<MouseDrag>().bPrisCadeau = true;
					}
					
					if (bToutScaleModif2 == false)
					{
						Instantiate(PrefabFumeeApparition, Animal.transform.position,Quaternion.identity);
						bToutScaleModif2 = true;

					}

					ControlAnimalScript = Animal.GetComponent<ControlAnimal>();
					ControlAnimalScript.CanPick = false;
					Animal.GetComponent<Animator>().SetBool("Enclos",true);

					if (bIsCielLevel) {
						Animal.transform.localScale /= 1.5f;//On adapte la taille pour être dans l'enclos.
						Animal.transform.gameObject.GetComponent<SphereCollider> ().enabled = false;
						ControlAnimalScript.IsMoving = false;
						Animal.transform.parent = GoEnclosGauche.transform;
					}
					if (Animal.GetComponent<Seek>())
					{
						Animal.GetComponent<Animator>().SetBool("Seek",false);
						Destroy (Animal.GetComponent<Seek>());
					}


					Animal.layer = 9;
					Animal.renderer.sortingLayerName = "Enclos";
					Animal.renderer.sortingOrder = -1;
					Animal.GetComponent<MouseDrag>().TestAnimalGaucheDansBonEnclos();
				}

			}
			
			
		}
		Instantiate(PrefabFumeeApparition, transform.position,Quaternion.identity);
		SRCadeau.enabled = false;
		Destroy (gameObject, 0.5f);

		
	}

	void Update()
	{
		// TimerFix is moved forward after the destroy is scheduled, so this block does not repeat
		// on each frame during the 0.5 s delay.
		if (Time.fixedTime > TimerFix + Duration)
		{



			SRCadeau.enabled = false;

			Instantiate(PrefabFumeeApparition, transform.position,Quaternion.identity);
			Destroy(gameObject,0.5f);

			TimerFix = Time.fixedTime;
		}
	}
	
}

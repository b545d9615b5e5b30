/*
 * A gift pickup: when an animal that is not being held stays in its trigger, the gift hides itself
 * and plays its sound if the BoutonSons preference is nonzero. It then moves that one animal into
 * the pen that matches its name prefix. Awake looks up both pen objects by name, and Start records
 * the spawn time and the level, so both must run before the first trigger. If no animal arrives
 * within Duration seconds of fixed time, Update removes the gift.
 */
using UnityEngine;

public class CadeauxBronze : MonoBehaviour {

	public float Duration = 2.0f;//le temps d'activation.
	private float TimerFix;

	public GameObject PrefabFumeeApparition;

	private AudioSource Bruitage;

	private SpriteRenderer SRCadeau;

	/// <summary>
	/// These bounds are static, so all gift instances share them. They are read again from the pen
	/// colliders just before each use.
	/// </summary>
	private static Bounds EnclosDroit;
	private static Bounds EnclosGauche;

	/// <summary>
	/// True only in the World8Ciel level. There, penned animals get a random offset, are shrunk and
	/// are parented to the pen.
	/// </summary>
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
		

		
		// The length check keeps Substring(0,6) in range, so names of six characters or fewer are
		// ignored.
		if (other.gameObject.name.Length > 6) {
			if (other.gameObject.name.Substring(0,6) == "Animal")
			{
				if (!other.gameObject.GetComponent<ControlAnimal>().Picked)
				{
					// Turning off the trigger first stops later physics steps from reporting more
					// animals to this gift.
					gameObject.GetComponent<SphereCollider>().enabled = false;
					SRCadeau.enabled = false;

					if (PlayerPrefs.GetInt("BoutonSons") != 0) {
						Bruitage.Play ();
					}

					RangerDansEnclos(other.gameObject);
				}
			}
		}
	}
	
	/// <summary>
	/// The pen is chosen by name: an AnimalDroit prefix goes right and an AnimalGauche prefix goes
	/// left. Both branches do the same steps in the same order, and MouseDrag checks the pen last.
	/// The gift is hidden and destroyed after 0.5 s even when Animal is null.
	/// </summary>
	void RangerDansEnclos(GameObject Animal)
	{
		if (Animal!= null)
		{
			if (Animal.name.Substring(0,11) == "AnimalDroit")
			{
				EnclosDroit = GoEnclosDroit.collider.bounds;
				if (!bIsCielLevel)
				{
					Animal.transform.position = EnclosDroit.center;
				}
				else
				{
					// Example: a pen centred at (4, 2, 0) places the animal anywhere from (2.5,
					// 0.5, 0) to (5.5, 3.5, 0).
					Animal.transform.position = EnclosDroit.center + new Vector3 (Random.Range (-1.5f, 1.5f), Random.Range (-1.5f, 1.5f), 0.0f);
					Animal.GetComponent<MouseDrag> ().bPrisCadeau = true;
				}

				Instantiate(PrefabFumeeApparition, Animal.transform.position,Quaternion.identity);

				
				ControlAnimalScript = Animal.GetComponent<ControlAnimal>();
				ControlAnimalScript.CanPick = false;
				Animal.GetComponent<Animator>().SetBool("Enclos",true);

				if (bIsCielLevel) {
					Animal.transform.localScale /= 1.5f;//On adapte la taille pour être dans l'enclos.
					Animal.transform.gameObject.GetComponent<SphereCollider> ().enabled = false;
					ControlAnimalScript.IsMoving = false;
					Animal.transform.parent = GoEnclosDroit.transform;
				}

				// Only animals that carry a Seek component have it removed. The animator Seek flag
				// is cleared just before the component is removed.
				if (Animal.GetComponent<Seek>())
				{
					Animal.GetComponent<Animator>().SetBool("Seek",false);
					Destroy (Animal.GetComponent<Seek>());
				}

				// Layer 9, sorting order -1 and the Enclos sorting layer are set for every animal
				// placed here, on any level.
				Animal.layer = 9;
				Animal.renderer.sortingLayerName = "Enclos";
				Animal.renderer.sortingOrder = -1;
				Animal.GetComponent<MouseDrag>().TestAnimalDroitDansBonEnclos();

			}
			if (Animal.name.Substring(0,12) == "AnimalGauche")
			{
				EnclosGauche = GoEnclosGauche.collider.bounds;

				if (!bIsCielLevel)
				{
					Animal.transform.position = EnclosGauche.center;
				}
				else
				{
					Animal.transform.position = EnclosGauche.center + new Vector3 (Random.Range (-1.5f, 1.5f), Random.Range (-1.5f, 1.5f), 0.0f);
					Animal.GetComponent<MouseDrag> ().bPrisCadeau = true;
				}

				Instantiate(PrefabFumeeApparition, Animal.transform.position,Quaternion.identity);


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


		Instantiate (PrefabFumeeApparition, transform.position,Quaternion.identity);
		SRCadeau.enabled = false;
		Destroy (gameObject, 0.5f);

	
	}
	
	void Update()
	{
		// TimerFix is moved forward after the destroy is scheduled, so this block does not run
		// again on each frame during the 0.5 s delay.
		if (Time.fixedTime > TimerFix + Duration)
		{
			
			
			
			SRCadeau.enabled = false;
			
			Instantiate(PrefabFumeeApparition, transform.position,Quaternion.identity);
			Destroy(gameObject,0.5f);
			
			TimerFix = Time.fixedTime;
		}
	}

}

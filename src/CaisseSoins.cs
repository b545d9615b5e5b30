/*
 * A healing crate that cures one sick animal. When an animal that is not being held and whose
 * animator Seek flag is set stays in its trigger, the flag is cleared and the animal is moved near
 * the centre of its pen. Its Seek component is then removed, and the crate vanishes after 0.2 s
 * with smoke and an optional sound. Start also launches Disparoit, which removes the crate once no
 * HorsEnclos object has a Seek component or at most one such object remains. Update removes the
 * crate after Duration seconds regardless.
 */
using UnityEngine;
using System.Collections;

public class CaisseSoins : MonoBehaviour {

	public float Duration = 3.0f;//le temps d'activation.
	private float TimerFix;

	public GameObject PrefabFumeeApparition;

	private AudioSource Bruitage;

	private static Bounds EnclosDroit;
	private static Bounds EnclosGauche;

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
		TimerFix = Time.fixedTime;
		
		Instantiate(PrefabFumeeApparition, transform.position,Quaternion.identity);

		StartCoroutine(Disparoit());
	}
	
	void OnTriggerStay(Collider other)
	{
		
		
		if (other.gameObject.name.Length > 6) {
			if (other.gameObject.name.Substring(0,6) == "Animal")
			{
				if (!other.gameObject.GetComponent<ControlAnimal>().Picked)
				{
					// Animals whose animator Seek flag is false pass through without being
					// touched.
					if (other.gameObject.GetComponent<Animator>().GetBool("Seek"))
					{


						// The animator flag is cleared before penning. The Seek component is
						// destroyed afterwards, in this method rather than in RangerDansEnclos.
						other.gameObject.GetComponent<Animator>().SetBool("Seek",false);
						RangerDansEnclos(other.gameObject);


						Destroy (other.gameObject.GetComponent<Seek>());
						Instantiate(PrefabFumeeApparition, transform.position,Quaternion.identity);
						Destroy (gameObject, 0.2f);
						
						
						if (PlayerPrefs.GetInt("BoutonSons") != 0) {
							Bruitage.Play ();
						}


					}


				}
			}
		}
	}


	
	/// <summary>
	/// Unlike the gift scripts, this penning always adds a random offset of up to 1.5 units and
	/// never shrinks or reparents the animal.
	/// </summary>
	void RangerDansEnclos(GameObject Animal)
	{
		
		if (Animal!= null)
		{
			if (Animal.name.Substring(0,11) == "AnimalDroit")
			{
				EnclosDroit = GoEnclosDroit.collider.bounds;

				Animal.transform.position = EnclosDroit.center + new Vector3 (Random.Range (-1.5f, 1.5f), Random.Range (-1.5f, 1.5f), 0.0f);

				Instantiate(PrefabFumeeApparition, Animal.transform.position,Quaternion.identity);

		
				ControlAnimalScript = Animal.GetComponent<ControlAnimal>();
				ControlAnimalScript.CanPick = false;
				Animal.GetComponent<Animator>().SetBool("Enclos",true);

				Animal.layer = 9;
				Animal.renderer.sortingLayerName = "Enclos";
				Animal.renderer.sortingOrder = -1;
				Animal.GetComponent<MouseDrag>().TestAnimalDroitDansBonEnclos();
			
			}
			if (Animal.name.Substring(0,12) == "AnimalGauche")
			{
				EnclosGauche = GoEnclosGauche.collider.bounds;

				Animal.transform.position = EnclosGauche.center + new Vector3 (Random.Range (-1.5f, 1.5f), Random.Range (-1.5f, 1.5f), 0.0f);

				Instantiate(PrefabFumeeApparition, Animal.transform.position,Quaternion.identity);


				ControlAnimalScript = Animal.GetComponent<ControlAnimal>();
				ControlAnimalScript.CanPick = false;
				Animal.GetComponent<Animator>().SetBool("Enclos",true);

				Animal.layer = 9;
				Animal.renderer.sortingLayerName = "Enclos";
				Animal.renderer.sortingOrder = -1;
				Animal.GetComponent<MouseDrag>().TestAnimalGaucheDansBonEnclos();
			}
			
			
		}

		
	}


	void Update()
	{
		// TimerFix is never moved here, so once Duration has passed this block runs on each frame
		// until the 0.2 s destroy takes effect.
		if (Time.fixedTime > TimerFix + Duration)
		{
			
			Instantiate(PrefabFumeeApparition, transform.position,Quaternion.identity);
			Destroy(gameObject,0.2f);
		


			
		}
	}
	/// <summary>
	/// The first check comes after 1 s, and each later pass rescans and waits 1 s more. Example:
	/// with three HorsEnclos objects and none carrying Seek, the first pass clears bMalade and
	/// waits, then the loop ends, so the crate goes about 2 s after Start. With one or no
	/// HorsEnclos object, the loop is skipped and the crate goes after 1 s.
	/// </summary>
	IEnumerator	Disparoit()
	{
		yield return new WaitForSeconds (1.0f);

		bool bMalade = true;
		while(GameObject.FindGameObjectsWithTag ("HorsEnclos").Length>1 && bMalade)
		{
			GameObject[] GoTab;
			GoTab = GameObject.FindGameObjectsWithTag("HorsEnclos");
			bMalade = false;
			foreach (GameObject go in GoTab)
			{
				if(go.GetComponent<Seek>())
				{
				
					bMalade = true;
				}

			}
			yield return new WaitForSeconds (1.0f);
		}
		Instantiate(PrefabFumeeApparition, transform.position,Quaternion.identity);
		Destroy(gameObject,0.2f);
	}



}

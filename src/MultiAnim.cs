/*
 * Drives a three-stage effect built from child objects. A start effect is created in Start, and a
 * looping move effect replaces it once its AnimeStartFin reports AnimStartFini. An end effect is
 * created when another script sets AnimalToucher. A Tourbillon(Clone) plays its sound at start if
 * the BoutonSons preference is nonzero, and stops it at the end stage.
 */
using UnityEngine;

public class MultiAnim : MonoBehaviour {
	
	public GameObject PrefabAnimStart;
	public GameObject PrefabAnimMove;
	public GameObject PrefabAnimEnd;

	private GameObject AnimStart;
	private GameObject AnimMove;
	private GameObject AnimEnd;

	public bool AnimalToucher;
	public bool isRequin;
	public bool AnimFini;

	/// <summary>
	/// Shared counter that gives each puddle a unique name suffix.
	/// </summary>
	static int NbrAnim;

	private AudioSource Bruitage;



	void Start ()
	{
		if (gameObject.name == "Tourbillon(Clone)")
		{
			
			Bruitage = GetComponent<AudioSource> ();

			if (PlayerPrefs.GetInt("BoutonSons") != 0) {
				Bruitage.Play ();
			}
		}

		AnimStart =  Instantiate(PrefabAnimStart) as GameObject;
		AnimStart.transform.position = gameObject.transform.position;
		AnimStart.transform.parent = transform;
		
		// Each puddle gets a number added to its name from the shared NbrAnim counter, for example
		// FlaqueEau(Clone)1.
		if (gameObject.name == "FlaqueEau(Clone)")
		{
			NbrAnim ++;
			gameObject.name = gameObject.name + NbrAnim;
			// A puddle's start effect is destroyed after 1 s whether or not its finish flag was
			// raised.
			Destroy (AnimStart,1);
		}
		
	}
	
	void Update ()
	{
		// Renamed puddles such as FlaqueEau(Clone)1 still match this six-letter prefix.
		if (gameObject.name.Substring(0,6) == "Flaque")
		{
			
			if(AnimStart && AnimStart.GetComponent<AnimeStartFin>().AnimStartFini)
			{
				// This effect's own start-finished flag is cleared so that its loop starts once.
				AnimStart.GetComponent<AnimeStartFin>().AnimStartFini = false;
				AnimMove = Instantiate(PrefabAnimMove) as GameObject;
				// The move effect takes whatever NbrAnim holds at this moment as its suffix.
				AnimMove.name = AnimMove.name + NbrAnim;
				AnimMove.transform.position = gameObject.transform.position;
				AnimMove.transform.parent = transform;
				if (AnimStart)
				{
					Destroy(AnimStart);
				}
				AnimStart = null;
			}
			
			if (AnimalToucher == true)
			{
				// The flag is cleared at once, so each touch creates one end effect.
				AnimalToucher = false;
				AnimEnd =  Instantiate(PrefabAnimEnd) as GameObject;
				AnimEnd.transform.position = gameObject.transform.position;
				AnimEnd.transform.parent = transform;
				Destroy (AnimMove);
				AnimMove = null;


				
				
			}

			
			
		}
		else
		{
			
			if(AnimStart && AnimStart.GetComponent<AnimeStartFin>().AnimStartFini)
			{
				AnimStart.GetComponent<AnimeStartFin>().AnimStartFini = false;
				AnimMove = Instantiate(PrefabAnimMove) as GameObject;
				AnimMove.transform.position = gameObject.transform.position;
				AnimMove.transform.parent = transform;
				Destroy(AnimStart);
				
				AnimStart = null;
			}
			
			if (AnimalToucher == true)
			{
				AnimalToucher = false;
				AnimEnd =  Instantiate(PrefabAnimEnd) as GameObject;
				AnimEnd.transform.position = gameObject.transform.position;
				AnimEnd.transform.parent = transform;
				Destroy(AnimMove);
				AnimMove = null;
				// Bruitage is assigned only for Tourbillon(Clone), so other effects skip the stop.
				if (Bruitage) {
					Bruitage.Stop ();
				}
				
			}
		}
	}

}

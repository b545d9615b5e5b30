using UnityEngine;

/// <summary>
/// Plays an effect in three stages: start animation, loop once the start ends, end animation when
/// an animal touches it.
/// </summary>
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
	/// Shared counter that gives each puddle a unique name suffix so its loop animation can be
	/// found by name.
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
		
		if (gameObject.name == "FlaqueEau(Clone)")
		{
			NbrAnim ++;
			gameObject.name = gameObject.name + NbrAnim;
			// Puddles drop their start animation after one second.
			Destroy (AnimStart,1);
		}
		
	}
	
	void Update ()
	{
		// Names shorter than six characters would make Substring throw.
		if (gameObject.name.Substring(0,6) == "Flaque")
		{
			
			if(AnimeStartFin.instance && AnimeStartFin.instance.AnimStartFini)
			{
				// The shared start-finished flag is cleared so that only one effect reacts to it.
				AnimeStartFin.instance.AnimStartFini = false;
				AnimMove = Instantiate(PrefabAnimMove) as GameObject;
				AnimMove.name = AnimMove.name + NbrAnim;
				// Uses the latest puddle suffix, so the loop attaches to the newest puddle, not
				// always this one.
				AnimMove.transform.position = GameObject.Find("FlaqueEau(Clone)"+NbrAnim).transform.position;
				AnimMove.transform.parent = GameObject.Find("FlaqueEau(Clone)"+NbrAnim).transform;
				if (AnimStart)
				{
					Destroy(AnimStart);
				}
				AnimStart = null;
			}
			
			if (AnimalToucher == true)
			{
				AnimalToucher = false;
				AnimEnd =  Instantiate(PrefabAnimEnd) as GameObject;
				AnimEnd.transform.position = gameObject.transform.position;
				AnimEnd.transform.parent = transform;
				Destroy (GameObject.Find("FlaqueMove(Clone)"+NbrAnim));
				AnimMove = null;


				
				
			}

			
			
		}
		else
		{
			
			if(AnimeStartFin.instance && AnimeStartFin.instance.AnimStartFini)
			{
				AnimeStartFin.instance.AnimStartFini = false;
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
				// Bruitage is only set for the whirlpool, so other effects skip the stop.
				if (Bruitage) {
					Bruitage.Stop ();
				}
				
			}
		}
	}

}

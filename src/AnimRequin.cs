/*
 * Plays a three-stage shark animation on this object. After a sound and a 6.5-second wait it
 * spawns a start prefab. It swaps that for a move prefab when the shared AnimeStartFinRequin
 * instance flags that the start finished. It then swaps the move prefab for an end prefab when the
 * move finishes or AnimalToucher is set. Each stage is placed at this object and parented to it,
 * the previous stage is destroyed, and Update clears each shared flag as it consumes it.
 */
using UnityEngine;
using System.Collections;

public class AnimRequin : MonoBehaviour {
	
	public GameObject PrefabAnimStart;
	public GameObject PrefabAnimMove;
	public GameObject PrefabAnimEnd;
	
	private GameObject AnimStart;
	private GameObject AnimMove;
	private GameObject AnimEnd;
	public bool AnimalToucher;
	public bool AnimFini;
	
	private static int NbrAnim = 0;
	
	void Start() {
		// When an object named Tourbillon exists in the scene, no animation is started at all.
		if (!(GameObject.Find("Tourbillon"))) // Cas des tourbillons
		StartCoroutine(StartAnimRequin());
	}

	void Update() {


		// Ending through the move-finished flag also sets AnimFini and destroys this whole object
		// six seconds later, leaving time for the end animation to play.
		if(AnimeStartFinRequin.instance && AnimeStartFinRequin.instance.AnimMoveFini)
		{
			AnimeStartFinRequin.instance.AnimMoveFini = false;
			AnimEnd = Instantiate(PrefabAnimEnd) as GameObject;
			AnimEnd.transform.position = gameObject.transform.position;
			AnimEnd.transform.parent = transform;
			Destroy(AnimMove);
			AnimMove = null;
			AnimFini = true;
			Destroy(gameObject,6f );
		}
		
		if(AnimeStartFinRequin.instance && AnimeStartFinRequin.instance.AnimStartFini)
		{
			AnimeStartFinRequin.instance.AnimStartFini = false;
			AnimMove = Instantiate(PrefabAnimMove) as GameObject;
			AnimMove.transform.position = gameObject.transform.position;
			AnimMove.transform.parent = transform;
			Destroy(AnimStart);
			AnimStart = null;
		}
		
		// Set from outside to cut the move stage short; this path does not set AnimFini or
		// schedule this object's destruction.
		if(AnimalToucher)
		{
			AnimalToucher = false;
			AnimEnd = Instantiate(PrefabAnimEnd) as GameObject;
			AnimEnd.transform.position = gameObject.transform.position;
			AnimEnd.transform.parent = transform;
			Destroy(AnimMove);
			AnimMove = null;
		}
	}
	
	IEnumerator StartAnimRequin () {
		// The shark sound plays only when the saved BoutonSons preference equals 1.
		if(PlayerPrefs.GetInt("BoutonSons") == 1)GameObject.Find("Requin_a").GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (6.5f);
		AnimStart = Instantiate(PrefabAnimStart) as GameObject;
		AnimStart.transform.position = gameObject.transform.position;
		AnimStart.transform.parent = transform;
	}
	
}

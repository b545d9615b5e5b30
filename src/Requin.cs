/*
 * Runs a shark that, for the first 0.3 seconds after it appears, catches any unpicked animal
 * entering its trigger. A caught animal is moved to a fixed offset above the shark, stopped,
 * flagged for destruction 0.2 seconds later, and the score-penalty prefab is spawned. The sound
 * plays only when BoutonSons equals 2.
 */
using UnityEngine;
using System.Collections;

public class Requin : MonoBehaviour {
	private AudioSource Bruitage;

	void Start () {
		Bruitage = gameObject.GetComponent<AudioSource>();
		StartCoroutine(DeleteCol());
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.name.Length > 6){
			if(other.gameObject.name.Substring(0,6) == "Animal" && !other.gameObject.GetComponent<ControlAnimal>().Picked){
				other.gameObject.transform.position = gameObject.transform.position + new Vector3(-0.15f,3.3f,0);
				Drop(other.gameObject);
				if(PlayerPrefs.GetInt("BoutonSons") == 2){
					Bruitage.Play();
				}
			}
		}
	}

	void Drop(GameObject go){
		ControlAnimal CAscript = go.GetComponent<ControlAnimal>();
		if(CAscript){
			CAscript.IsMoving = false;
			CAscript.CanPick = false;
			CAscript.flagAdetruire = true;
			Destroy(go, 0.2f);
			Instantiate(go.GetComponent<ControlAnimal>().PrefabScoreAnimalMoinDix, go.transform.position, Quaternion.identity);
		}
	}


	/// <summary>
	/// Disabling the collider after 0.3 seconds limits catches to animals that overlap the shark
	/// when it appears.
	/// </summary>
	IEnumerator DeleteCol(){
		yield return new WaitForSeconds(0.3f);
		gameObject.GetComponent<SphereCollider>().enabled = false;

	}
}

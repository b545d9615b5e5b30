/*
 * Runs a whirlpool that, on each trigger-stay callback, pulls an unpicked animal toward the world
 * origin and parents it on first contact. The animal is destroyed, with a score-penalty prefab,
 * once it is within 1 unit of the origin while still parented and not held. An animal that exits
 * is detached.
 */
using UnityEngine;
using System.Collections;

public class Tourbillon : MonoBehaviour {
	private Vector3 center = new Vector3(0,0,0);
	void OnTriggerStay(Collider other) {
		if(other.gameObject.name.Length > 6){
			if(other.gameObject.name.Substring(0,6) == "Animal" && !other.gameObject.GetComponent<ControlAnimal>().Picked){
				StartCoroutine(Aspirer(other.gameObject));
			}
		}
	}

	IEnumerator Aspirer(GameObject go){
		// The coroutine body runs at once up to yield, so this pull happens once per callback.
		// Example: an animal at (4,0,0) with a step of 0.02 moves to (3.92,0,0).
		go.transform.position = Vector3.Lerp(go.transform.position, Vector3.zero, Time.deltaTime);
		if(go.transform.parent != transform){
			go.transform.parent = transform;
			go.GetComponent<ControlAnimal>().IsMoving = false;
		}
		else{
		// The center field and Vector3.zero above are both the origin.
		if(Vector3.Distance(center, go.transform.position) < 1f && !go.GetComponent<ControlAnimal>().Picked && go && go.transform.parent == transform){
				Instantiate(go.GetComponent<ControlAnimal>().PrefabScoreAnimalMoinDix, go.transform.position, Quaternion.identity);
				Destroy(go);
			}
		}
		yield return null;
	}
	
	void OnTriggerExit(Collider other) {
		if(other.gameObject.name.Length > 6){
			if(other.gameObject.name.Substring(0,6) == "Animal"){
				other.gameObject.transform.parent = null;
			}
		}
	}
}

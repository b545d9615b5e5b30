/*
 * Runs a tornado that grabs unpicked animals in its trigger by parenting them to itself and
 * stopping their movement. An animal still parented after 2.5 seconds is destroyed and the
 * score-penalty prefab is spawned. Leaving the trigger moves it under the tornado's grandparent,
 * which cancels the capture.
 */
using UnityEngine;
using System.Collections;

public class Tornade : MonoBehaviour {

	void OnTriggerStay(Collider other) {
		if(other.gameObject.name.Length > 6){
			if(other.gameObject.name.Substring(0,6) == "Animal" && !other.gameObject.GetComponent<ControlAnimal>().Picked){
				StartCoroutine(Aspirer(other.gameObject));
			}
		}
	}

	IEnumerator Aspirer(GameObject go){
		// The parent check means repeated OnTriggerStay calls start only one pending capture per
		// animal.
		if(go.transform.parent != transform){
			go.transform.parent = transform;
			go.GetComponent<ControlAnimal>().IsMoving = false;
			yield return new WaitForSeconds(2.5f);
			if(go && go.transform.parent == transform){
				Instantiate(go.GetComponent<ControlAnimal>().PrefabScoreAnimalMoinDix, go.transform.position, Quaternion.identity);
				Destroy(go);
			}
		}
	}

	void OnTriggerExit(Collider other) {
		// Any collider that exits is moved, including non-animals.
		other.gameObject.transform.parent = transform.parent.parent;
	}
}

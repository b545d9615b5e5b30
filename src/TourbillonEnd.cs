/*
 * At start, returns every HorsEnclos-tagged animal to normal play. It reparents each one under the
 * main camera's parent and re-enables its movement, input, sound, animation, speed and collider
 * components.
 */
using UnityEngine;

public class TourbillonEnd : MonoBehaviour {
	void Start () {
		GameObject[] Animaux = GameObject.FindGameObjectsWithTag("HorsEnclos");

		foreach(GameObject go in Animaux)
		{ 
			// Each tagged object needs all of these components, because a missing one returns null
			// and the property access throws.
			go.transform.parent = Camera.main.transform.parent;
			go.GetComponent<ControlAnimal>().enabled = true;
			go.GetComponent<ControlAnimal>().IsMoving = true;
			go.GetComponent<Detruit>().enabled = true;
			go.GetComponent<MouseDrag>().enabled = true;
			go.GetComponent<AudioSource>().enabled = true;
			go.GetComponent<Animator>().enabled = true;
			go.GetComponent<VitesseAnimauxWarrior>().enabled = true;
			go.GetComponent<SphereCollider>().enabled = true;
			go.GetComponent<BruitageAnimal>().enabled = true;
		}
	}
}

/*
 * Marks an animal as sick by setting its Seek animator bool, then after 5 seconds removes it with
 * penalty and disappearance prefabs, unless Seek has been cleared or the animal is already flagged
 * for destruction.
 */
using UnityEngine;
using System.Collections;

public class Seek : MonoBehaviour {
	private ControlAnimal Animal;
	private Animator Anim;

	void Start () {
		Animal = gameObject.GetComponent<ControlAnimal>();
		Anim = gameObject.GetComponent<Animator>();
		StartCoroutine(Dead());
	}
	
	IEnumerator Dead(){
		Anim.SetBool("Seek", true);
		yield return new WaitForSeconds(5f);
		// Clearing Seek or flagging the animal within the 5 seconds spares it.
		if(Anim.GetBool("Seek") && !Animal.flagAdetruire){
			Instantiate(Animal.PrefabScoreAnimalMoinDix, Animal.transform.position, Quaternion.identity);
			Instantiate(Animal.PrefabDisparitionMalade, Animal.transform.position, Quaternion.identity);
			Destroy(Animal.gameObject);
		}
	}
}

/*
 * Runs a storm event. It stops SpawnManager by cancelling its Spawn invoke and disabling it, and
 * hides the score text. After 1.5 or 2 seconds it freezes each HorsEnclos-tagged animal that is
 * outside both boxes, not yet frozen and not held, attaching the ice, leaf or sand prefab that
 * matches the storm type. It then schedules its own destruction in 3 seconds and restarts the
 * spawner. EnableGUI shows the score again on its own timer.
 */
using UnityEngine;
using System.Collections;

public class Tempete : MonoBehaviour {
	private SpawnManager SPawnM;
	public bool isGlacon = true;
	public bool isFeuille;
	public bool isSable;
	void Start () {
		SPawnM = GameObject.Find("SpawnManager").GetComponent<SpawnManager>();
		GameObject.Find("ScoreCurrent").guiText.enabled = false;
		StartCoroutine(StartWithDelay());
		StartCoroutine(EnableGUI());
		SPawnM.CancelInvoke("Spawn");
		SPawnM.enabled = false;
	}

	IEnumerator StartWithDelay(){
		// A sand storm skips particle emission and the Fondu fade.
		if(!isSable){
			gameObject.GetComponent<ParticleSystem>().enableEmission = true;
			GetComponent<Fondu>().enabled = true;
		}
		if(isFeuille)yield return new WaitForSeconds(1.5f);
		else yield return new WaitForSeconds(2f);
		// The animals are gathered after the delay, so only those present at that moment are
		// frozen.
		GameObject[] Animaux = GameObject.FindGameObjectsWithTag("HorsEnclos");

		foreach(GameObject go in Animaux)
		{ 
			// Skips entries destroyed during the wait.
			if(go){
				ControlAnimal ControlAnimalScript = go.GetComponent<ControlAnimal>();
				if(!ControlAnimalScript.DansBoxBas && !ControlAnimalScript.DansBoxHaut && !ControlAnimalScript.isGeler && !ControlAnimalScript.Picked){
					// isGlacon defaults to true and is checked first, so a leaf or sand storm that
					// leaves it set freezes animals in ice when they have an ice prefab.
					if(isGlacon && ControlAnimalScript.PrefabGlacon){
						go.GetComponent<Animator>().SetTrigger("Idle");
						ControlAnimalScript.IsMoving = false;
						ControlAnimalScript.CanPick = false;
						ControlAnimalScript.isGeler = true;
						GameObject Glacon = Instantiate(ControlAnimalScript.PrefabGlacon, go.transform.position, Quaternion.identity) as GameObject;
						// Parenting keeps the overlay on the animal.
						Glacon.transform.parent = go.transform;
					}
					else if(isFeuille && ControlAnimalScript.PrefabFeuille){
						go.GetComponent<Animator>().SetTrigger("Idle");
						ControlAnimalScript.IsMoving = false;
						ControlAnimalScript.CanPick = false;
						ControlAnimalScript.isGeler = true;
						GameObject Feuille = Instantiate(ControlAnimalScript.PrefabFeuille, go.transform.position, Quaternion.identity) as GameObject;
						Feuille.transform.parent = go.transform;
					}
					else if(isSable && ControlAnimalScript.PrefabSable){
						go.GetComponent<Animator>().SetTrigger("Idle");
						ControlAnimalScript.IsMoving = false;
						ControlAnimalScript.CanPick = false;
						ControlAnimalScript.isGeler = true;
						GameObject Sable = Instantiate(ControlAnimalScript.PrefabSable, go.transform.position, Quaternion.identity) as GameObject;
						Sable.transform.parent = go.transform;
					}
				}
			}
		}
		Destroy(gameObject,3);
		SPawnM.enabled = true;
		// Start is called directly because Unity does not run Start again when a component is
		// re-enabled.
		SPawnM.Start();
	}

	IEnumerator EnableGUI(){
		// The score text returns at 2.9 seconds for a leaf storm and 3.5 seconds otherwise.
		if(isFeuille)yield return new WaitForSeconds(2.9f);
		else yield return new WaitForSeconds(3.5f);
		GameObject.Find("ScoreCurrent").guiText.enabled = true;
		
	}
}

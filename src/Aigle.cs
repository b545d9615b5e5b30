/*
 * A bird enters from one of two spawn points and flies along its local down axis. When it meets an
 * unpicked "Animal" object away from both spawn points, it parents the animal to itself, freezes
 * the cloud animator and turns toward the cloud of the other color. Coming within one unit of that
 * cloud shrinks the animal and starts the AnimeFinMonde fail sequence. A click on the bird while
 * it carries the animal turns the bird around, frees the animal and restores the cloud speed.
 */
using UnityEngine;
using System.Collections;

public class Aigle : MonoBehaviour {

	public float Speed = 2.5f;
	private Vector3 PosSpawnDroit;
	private Vector3 PosSpawnGauche;

	private bool bRentre;
	private bool bPiafKeep;
	private Animator AnimNuage;
	private Transform NuageBleu,NuageVert;
	private float VitesseNuage;
	private bool bAnimalBleu,bAnimalVert;
	private AnimeFinMonde ScriptAnimeFinMonde;
	private GameObject AnimalChopper;
	private float timer;

	void Awake(){
		AnimNuage = GameObject.Find ("Nuages").GetComponent<Animator> ();
		NuageBleu = GameObject.Find ("NuageBleu").transform;
		NuageVert = GameObject.Find ("NuageVert").transform;
		ScriptAnimeFinMonde = GameObject.Find ("ManagerAnimation").GetComponent<AnimeFinMonde> (); 
		bAnimalBleu = false; bAnimalVert = false;


		PosSpawnDroit = GameObject.Find ("SpawnDroit").transform.position;
		PosSpawnGauche = GameObject.Find ("SpawnGauche").transform.position;
		int SpawnRandom = Random.Range (0, 2);
		if(SpawnRandom == 0){
			transform.position = PosSpawnDroit;
			transform.eulerAngles = new Vector3(0, 0, 300);
		}else{
			transform.position = PosSpawnGauche;
			transform.eulerAngles = new Vector3(0, 0, 130);
		}
	}

	void Update () {
		// bRentre makes sure the five-second destroy is scheduled only once. It is never cleared,
		// so freeing the animal with a click does not cancel the destroy.
		if (bPiafKeep && !bRentre) {
			bRentre = true;
			Destroy(gameObject,5);
		}

		// Translate works in local space, so the z rotation alone sets the heading. For angle θ
		// the motion is (sin θ, -cos θ); for example, 300 gives about (-0.87, -0.5).
		transform.Translate(Vector3.down * Speed * Time.deltaTime);

		if(bAnimalBleu){
			if(Vector3.Distance(NuageVert.position,transform.position) < 1){
				// The flag is cleared so that this runs once: one shrink, one fail.
				AnimalChopper.transform.localScale /= 1.5f;
				ScriptAnimeFinMonde.flagDetruitEnclosGauche = true;
				ScriptAnimeFinMonde.flagFail = true;
				ScriptAnimeFinMonde.enabled = true;
				ScriptAnimeFinMonde.Start (); 
				bAnimalBleu = false;
			}
		}else if(bAnimalVert){
			if(Vector3.Distance(NuageBleu.position,transform.position) < 1){
				AnimalChopper.transform.localScale /= 1.5f;
				ScriptAnimeFinMonde.flagDetruitEnclosGauche = true;
				ScriptAnimeFinMonde.flagFail = true;
				ScriptAnimeFinMonde.enabled = true;
				ScriptAnimeFinMonde.Start (); 
				bAnimalVert = false;
			}


		}

		if (Input.GetMouseButtonDown(0) && bPiafKeep) {
			var RayOrbit = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(RayOrbit, out hit)) { 
				if(hit.rigidbody == GetComponent<SphereCollider>().rigidbody) {
					gameObject.transform.eulerAngles = new Vector3(0, 0,
					                           transform.eulerAngles.z + Random.Range(160,200));
					bAnimalVert = false;bAnimalBleu = false;
					bPiafKeep = false;
					if(AnimalChopper){
						ControlAnimal CAscript = AnimalChopper.GetComponent<ControlAnimal>();
						if(CAscript){
							CAscript.IsMoving = true;
							CAscript.CanPick = true;
							AnimalChopper.transform.parent = null;
							AnimNuage.speed = VitesseNuage; }
					}
				}
			}
		}
	}

	void OnTriggerEnter(Collider other){
		// The spawn-distance checks stop the bird from grabbing animals at its entry points.
		// bPiafKeep limits it to one animal at a time.
		if (other.gameObject.name.Length > 6 && other.gameObject.name.Substring(0,6) == "Animal" 
			&& !other.gameObject.GetComponent<ControlAnimal>().Picked 
			&& Vector3.Distance(PosSpawnDroit,transform.position) > 3 
			&& Vector3.Distance(PosSpawnGauche,transform.position) > 3
			&& (!bPiafKeep))
		{
			other.gameObject.transform.position = gameObject.transform.position;
			Drop(other.gameObject);
			StartCoroutine(DirectionEnclos(other.gameObject));
		}
	}

	void Drop(GameObject go){
		AnimalChopper = go;
		// The current speed is saved before it is zeroed so the click release in Update can
		// restore it. A second grab cannot overwrite it while bPiafKeep is set.
		VitesseNuage = AnimNuage.speed;
		AnimNuage.speed = 0;
		bPiafKeep = true;
		ControlAnimal CAscript = go.GetComponent<ControlAnimal>();
		if(CAscript){
			CAscript.IsMoving = false;
			CAscript.CanPick = false;
			go.transform.parent = transform;
		}
	}

	IEnumerator DirectionEnclos(GameObject go){
		float angle = 0;
		// Only the first 11 characters are compared. An "AnimalDroit" animal is sent to NuageVert
		// and sets bAnimalBleu; any other animal goes to NuageBleu and sets bAnimalVert, and
		// Update checks the same cloud for each flag.
		if(go.name.Substring (0, 11) == "AnimalDroit") {
			// Atan2 gives the target direction φ in degrees from the x axis, and adding 90 points
			// the local down vector at it. For example, a target along +x gives φ = 0 and z = 90,
			// whose down vector is (1, 0).
			angle = (Mathf.Atan2 (NuageVert.position.y - transform.position.y, NuageVert.position.x - transform.position.x) * 180 / Mathf.PI + 90);
			bAnimalBleu = true;
		} else {
			angle = (Mathf.Atan2 (NuageBleu.position.y - transform.position.y, NuageBleu.position.x - transform.position.x) * 180 / Mathf.PI + 90);
			bAnimalVert = true;
		}
		transform.eulerAngles = new Vector3 (0, 0, angle);
		yield break;
	}
}

/*
 * A fish enters from one of two spawn points, moves along its local down axis and bounces off
 * named walls with random headings. After TempSansPic seconds its spikes come out once, and while
 * they are out it bursts unpicked animals it overlaps. Each click on the spiked fish uses up one
 * of nbrTouche touches. When TempEnJeu runs out or the touches reach zero, it pulls in its spikes,
 * turns toward its spawn point and is destroyed five seconds later.
 */
using UnityEngine;
using System.Collections;

public class PoissonPik : MonoBehaviour {

	public float Speed = 2.5f;
	public int nbrTouche = 3;
	public bool DansBoxBas,DansBoxHaut;
	private Animator Anim;
	private bool SpawnDroit;
	private Vector3 PosSpawnDroit,PosSpawnGauche;
	public float TempEnJeu = 15,TempSansPic;
	private float Timer;
	private bool bRentre,bDejaSortie;

	void Awake () {
		PosSpawnDroit = GameObject.Find ("SpawnDroit").transform.position;
		PosSpawnGauche = GameObject.Find ("SpawnGauche").transform.position;
		Anim = GetComponent<Animator> ();
		Anim.SetBool ("Pik", false);
		int SpawnRandom = Random.Range (0, 2);
		if (SpawnRandom == 0) {
			DansBoxBas = false; DansBoxHaut = true;
			// SpawnDroit is set only on this branch, so it stays false for the other spawn and
			// DirectionSortie aims at the matching point.
			SpawnDroit = true;
			transform.position = PosSpawnDroit;
			transform.eulerAngles = new Vector3(0, 0, 320);

		}else{
			DansBoxBas = true; DansBoxHaut = false;
			transform.position = PosSpawnGauche;
			transform.eulerAngles = new Vector3(0, 0, 140);
		}
		// Timer is the spawn time from which both TempSansPic and TempEnJeu are measured. With
		// TempSansPic left at 0, the spikes come out almost at once.
		Timer = Time.fixedTime;
	}

	void Start(){
		if(!Anim){
			Anim = GetComponent<Animator> ();
		}
		Anim.SetBool ("Pik", false);
	}

	void Update () {
		if (!bRentre) {
			if (Input.GetMouseButtonDown(0) && nbrTouche > 0) {
				var RayOrbit = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if(Physics.Raycast(RayOrbit, out hit)) { 
					if(hit.rigidbody == GetComponent<SphereCollider>().rigidbody) {
						// Clicks count only while "Pik" is set. For example, with nbrTouche 3,
						// three clicks on the spiked fish pull in the spikes and trigger the exit
						// below.
						if(Anim.GetBool("Pik")){
							nbrTouche--;
							if(nbrTouche <= 0){Anim.SetBool("Pik",false);}
						}
					}
				}
			}

			if (Time.fixedTime > Timer + TempSansPic && !bDejaSortie) {
				Anim.SetBool ("Pik", true);
				bDejaSortie = true;
			}


			// bRentre guards this whole block, so the exit runs only once. Disabling the sphere
			// collider stops its trigger callbacks, so wall bounces can no longer override the
			// exit heading.
			if (Time.fixedTime > Timer + TempEnJeu || nbrTouche <= 0) {
				bRentre = true;
				Destroy (gameObject, 5);
				Anim.SetBool ("Pik", false);
				GetComponent<SphereCollider> ().enabled = false;
				StartCoroutine (DirectionSortie ());
			}
		}

		transform.Translate (Vector3.down * Speed * Time.deltaTime);

	}

	void OnTriggerStay(Collider other){
		if (other.gameObject.name.Length > 6 && other.gameObject.name.Substring (0, 6) == "Animal" && 
			!other.gameObject.GetComponent<ControlAnimal> ().Picked && Anim.GetBool ("Pik") 
			&& !other.gameObject.GetComponent<Animator>().GetBool("Eclate")) {
			Drop (other.gameObject);
		}
		
			CheckCollision (other);
	}

	void OnTriggerExit(Collider other){
		//Gestion des portes de la caisse
		if(other.gameObject.name == "PorteBas"){DansBoxBas = false;}
		if(other.gameObject.name == "PorteHaut"){DansBoxHaut = false;}
	}

	void Drop(GameObject go){
		ControlAnimal CAscript = go.GetComponent<ControlAnimal>();
		if(CAscript){
			go.GetComponent<Animator>().SetBool("Eclate",true);
			SphereCollider[] cols = go.GetComponentsInChildren<SphereCollider>();
			foreach(SphereCollider s in cols){
				s.enabled = false;
			}
			go.transform.localScale = new Vector3(1, 1, 1);
			CAscript.IsMoving = false;CAscript.CanPick = false;
			CAscript.flagAdetruire = true;
			// The 1.2-second delay leaves go in place for the score prefab created below.
			Destroy(go,1.2f);
		}

		Instantiate(go.GetComponent<ControlAnimal>().PrefabScoreAnimalMoinDix,go.transform.position,Quaternion.identity);
	}

	void CheckCollision(Collider other){

		// The else-if chain handles at most one enclosure, top or bottom wall per call, while side
		// walls and doors are tested separately. Doors bounce the fish only after it has left both
		// box flags.
		if(other.gameObject.name == "MurEnclosGauche"){
			ReverseXDroit ();
		}else if(other.gameObject.name == "MurEnclosDroit"){
			ReverseXGauche();
		}else if(other.gameObject.name == "MurEnclosHaut"){
			ReverseYHaut();
		}else if(other.gameObject.name == "MurEnclosBas"){
			ReverseYBas();
		}else if(other.gameObject.name == "MurBas"){
			ReverseYHaut();
		}else if(other.gameObject.name == "MurHaut"){
			ReverseYBas();
		}
		
		if(other.gameObject.name == "MurDroit"){
			ReverseXGauche();
		}
		if(other.gameObject.name == "MurGauche"){
			ReverseXDroit();
		}
		if(other.gameObject.name == "PorteBas" && !DansBoxBas && !DansBoxHaut){
			ReverseYHaut();
		}
		if(other.gameObject.name == "PorteHaut" && !DansBoxBas && !DansBoxHaut){
			ReverseYBas();
		}
		
	}
	
	void ReverseXDroit(){
		transform.localEulerAngles = new Vector3 (0, 0, Random.Range (30f, 140f));
	}
	void ReverseXGauche(){
		transform.localEulerAngles = new Vector3(0, 0, Random.Range(210f,340f));
	}
	void ReverseYHaut(){
		transform.localEulerAngles = new Vector3(0, 0, Random.Range(110f,260f));
	}
	void ReverseYBas(){
		transform.localEulerAngles = new Vector3(0, 0, Random.Range(-70f,70f));
	}

	IEnumerator DirectionSortie(){
		float angle = 0;
		if(SpawnDroit){
			// As in the other movers, Atan2 plus 90 aims the local down axis at the target. Here
			// the target is one unit below SpawnDroit or one unit above SpawnGauche.
			angle = (Mathf.Atan2(PosSpawnDroit.y - 1 - transform.position.y, PosSpawnDroit.x - transform.position.x)*180 / Mathf.PI + 90);
		}else{
			angle = (Mathf.Atan2(PosSpawnGauche.y +1 - transform.position.y, PosSpawnGauche.x- transform.position.x)*180 / Mathf.PI + 90);
		}

		transform.eulerAngles = new Vector3(0,0,angle); 
		yield break;
	}
}

/*
 * Controls a fox that enters the pen from one of two spawn points, walks along its local down
 * axis, bounces off walls and eats free animals it touches. Once it has eaten NbrAnimalAManger
 * animals, or TempEnJeu seconds pass while it is not eating, it turns back to its spawn and is
 * destroyed there. Mange pauses both movement and trigger reactions during a meal or a trap fall,
 * and the coroutines Manger, DirectionSortie and Tombe end those states. The sphere collider SC is
 * switched off while the fox eats or leaves, so it stops catching animals.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Renard : MonoBehaviour {
	public float Speed = 2.5f;
	private GameObject PrefabRenard;
	private bool Mange;
	public bool DansBoxBas;
	public bool DansBoxHaut;
	private Animator Anim;
	/// <summary>
	/// True only for the right spawn, and it picks which spawn serves as the exit.
	/// </summary>
	private bool SpawnDroit;
	private int NbrManger;
	public int NbrAnimalAManger = 3;
	private Vector3 PosSpawnDroit;
	private Vector3 PosSpawnGauche;
	private Vector3 ScaleTombe;
	public float TempEnJeu = 5f;
	private float Timer;
	public bool bDirectionSortie;
	private bool bTombe;
	private SphereCollider SC;

	void Start () {
		SC = GetComponent<SphereCollider>();
		PosSpawnDroit = GameObject.Find("SpawnDroit").transform.position;
		PosSpawnGauche = GameObject.Find("SpawnGauche").transform.position;
		Anim = GetComponent<Animator>();
		// The integer Random.Range excludes its upper bound, so each side is chosen with equal
		// chance.
		int SpawnRandom = Random.Range(0,2);
		if(SpawnRandom == 0){
			DansBoxBas = false;
			// The right spawn starts inside the top box and the left spawn inside the bottom box;
			// OnTriggerExit clears the flag when the fox leaves through the matching door.
			DansBoxHaut = true;
			SpawnDroit = true;
			transform.position = PosSpawnDroit;
			transform.eulerAngles = new Vector3(0,0,330);
		}
		else{
			DansBoxBas = true;
			DansBoxHaut = false;
			transform.position = PosSpawnGauche;
			transform.eulerAngles = new Vector3(0,0,165);
		}
		ScaleTombe = new Vector3(0.05f,0.05f,0.05f);
		// The spawn time, used later to measure the TempEnJeu timeout.
		Timer = Time.fixedTime;
	}
	
	void Update () {
		if(NbrManger < NbrAnimalAManger && !bDirectionSortie){ //Changement de direction lors du clic
			if(Input.GetMouseButtonDown(0)){
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if(Physics.Raycast(ray, out hit)){
					// Clicking the fox adds 50 to 359 degrees to its heading; the integer range
					// excludes 360.
					if (hit.rigidbody == GetComponent<SphereCollider>().rigidbody){
						transform.eulerAngles = new Vector3(0,0,transform.eulerAngles.z + Random.Range(50,360));
					}
				}
			}
		}	

		if(bDirectionSortie){ //Renard en déplacement vers la sortie, détruit à l'emplacement des spawns
			if(SpawnDroit){
				// The fox is destroyed once it comes within 0.6 units of its exit spawn.
				if(Vector3.Distance(gameObject.transform.position, PosSpawnDroit) < 0.6f){
					Destroy(gameObject);
				}
			}
			else{
				if(Vector3.Distance(gameObject.transform.position, PosSpawnGauche) < 0.6f){
					Destroy(gameObject);
				}
			}
		}

		if(!Mange){//Déplacement normal vers le bas
			// Translate works in local space, so the z rotation alone sets the direction of
			// travel.
			transform.Translate(Vector3.down*Speed*Time.deltaTime);
		}

		if(bDirectionSortie || Mange || NbrManger >= NbrAnimalAManger){ //On enleve le collider en case de sortie ou en case de repas
			SC.enabled = false;
		}
		
		// Example: spawned at t=10 with TempEnJeu 5, the fox leaves after t=15 unless it is eating
		// or already leaving. Setting NbrManger to 4 puts it above the default quota of 3.
		if(Time.fixedTime > Timer + TempEnJeu && !bDirectionSortie && !Mange){ //Renard pas encore nourri, direction sortie de secours
			StartCoroutine(DirectionSortie());
			NbrManger = 4;
			bDirectionSortie = true;
			SC.enabled = false;
		}
	}

	void OnTriggerStay(Collider other) {
		if(!Mange){ //On ne réagit à aucun trigger si le renard mange
			// The length check keeps Substring(0,6) from throwing on short names.
			if(other.gameObject.name.Length > 6){
				if(other.gameObject.name.Substring(0,6) == "Animal" && !other.gameObject.GetComponent<ControlAnimal>().Picked){ //Collison détectée avec un animal
					// The fox only eats when it is more than 3 units from both spawns, so nothing
					// is eaten at the entrances.
					if(Vector3.Distance(PosSpawnDroit,transform.position) > 3f && Vector3.Distance(PosSpawnGauche,transform.position) > 3f){
						other.gameObject.transform.position = gameObject.transform.position;
						Drop(other.gameObject);
					}
				}
				// Mange blocks later triggers and bTombe stops a second fall; Tombe then shrinks
				// the fox and destroys it.
				if(other.gameObject.name.Substring(0,6) == "PiegeT" && !bTombe){ //Collision avec piege à taupe
					bTombe = true;
					Mange = true;
					Anim.SetBool("Mange", true);
					StartCoroutine(Tombe());
				}
			}
		}
		// Runs even while the fox is eating, so wall bounces still apply.
		CheckCollision(other);
	}

	void OnTriggerExit(Collider other) {
		if(other.gameObject.name == "PorteBas")	DansBoxBas = false;
		if(other.gameObject.name == "PorteHaut")DansBoxHaut = false;
	}

	IEnumerator Tombe(){
		// Each step subtracts 0.05 from every axis every 0.05 seconds; from a scale of 1 that is
		// about 19 steps, roughly one second, before the fox is destroyed.
		while(transform.localScale.x > ScaleTombe.x){ //Quand le renard tombe dans un piege
			transform.localScale-= ScaleTombe;
			yield return new WaitForSeconds(0.05f);
		}
		Destroy(gameObject);
	}

	void Drop(GameObject go){
		NbrManger++; //Un animal de plus
		ControlAnimal CAscript = go.GetComponent<ControlAnimal>();

		Anim.SetBool("Mange", true);
		if(PlayerPrefs.GetInt("BoutonSons") != 0){
			GetComponent<AudioSource>().Play();
		}
		Mange = true; //Le renard est en état mange
		if(CAscript){//Animal détruit
			CAscript.IsMoving = false;
			CAscript.CanPick = false;
			CAscript.flagAdetruire = true;
			// Destruction waits one second, so go can still be used when the score prefab is
			// spawned below.
			Destroy(go, 1f);
		}
		// On reaching the quota the fox heads for the exit; otherwise it pauses for one second to
		// eat.
		if(NbrManger >= NbrAnimalAManger){
			StartCoroutine(DirectionSortie());
			bDirectionSortie = true;
		}
		else{
			StartCoroutine(Manger());
		}
		Instantiate(go.GetComponent<ControlAnimal>().PrefabScoreAnimalMoinDix, go.transform.position, Quaternion.identity);
	}

	/// <summary>
	/// Each wall name maps to a heading range that points away from it. Doors turn the fox back
	/// only when it is outside both boxes, so a fox in the pen cannot walk into a box.
	/// </summary>
	private void CheckCollision(Collider other){ //Changement de direction si collision avec un mur
		if(other.gameObject.name == "MurEnclosGauche")	ReverseXDroit();
		else if(other.gameObject.name == "MurEnclosDroit")	ReverseXGauche();
		else if(other.gameObject.name == "MurEnclosHaut")	ReverseYHaut();
		else if(other.gameObject.name == "MurEnclosBas")ReverseYBas();
		else if(other.gameObject.name == "MurBas")		ReverseYHaut();
		else if(other.gameObject.name == "MurHaut")	ReverseYBas();
		if(other.gameObject.name == "MurDroit")		ReverseXGauche();
		if(other.gameObject.name == "MurGauche")	ReverseXDroit();	
		if(other.gameObject.name == "PorteBas" && !DansBoxBas && !DansBoxHaut){ 
			ReverseYHaut();
		}
		if(other.gameObject.name == "PorteHaut" && !DansBoxBas && !DansBoxHaut){ 
			ReverseYBas();
		}
	}

	/// <summary>
	/// Movement follows local down, so z=0 heads down, 90 right, 180 up and 270 left; these four
	/// ranges aim right, left, up and down in that order.
	/// </summary>
	void ReverseXDroit(){transform.localEulerAngles = new Vector3(0,0,Random.Range(30f,140f));}
	void ReverseXGauche(){transform.localEulerAngles = new Vector3(0,0,Random.Range(210f,340f));}
	void ReverseYHaut(){transform.localEulerAngles = new Vector3(0,0,Random.Range(110f,260f));}
	void ReverseYBas(){transform.localEulerAngles = new Vector3(0,0,Random.Range(-70f,70f));}

	IEnumerator DirectionSortie(){ 
		Anim.SetBool("Mange", false);
		float angle = 0;
		if(SpawnDroit){//Si la sortie c'est le spawn droit
			// Atan2 gives the direction angle θ from +x, and adding 90 converts it to the
			// down-axis convention. Example: a target straight to the right gives θ=0 and z=90.
			// The aim point is 0.6 below the right spawn or 0.6 above the left spawn.
			angle = Mathf.Atan2(PosSpawnDroit.y - 0.6f - transform.position.y, PosSpawnDroit.x - transform.position.x) * 180 / Mathf.PI+90;	
		}
		else{//Si la sortie c'est le spawn gauche
			angle = Mathf.Atan2(PosSpawnGauche.y + 0.6f - transform.position.y, PosSpawnGauche.x - transform.position.x) * 180 / Mathf.PI+90;
		}
		transform.eulerAngles = new Vector3(0,0,angle);
		// Clearing Mange lets Update move the fox again on its new heading.
		Mange = false;
		yield return null;
	}

	IEnumerator Manger(){
		// The collider stays off for the one-second meal, so no other animal is caught during it.
		SC.enabled = false;
		yield return new WaitForSeconds(1);
		SC.enabled = true;
		Anim.SetBool("Mange", false);	
		Mange = false;
	}
}

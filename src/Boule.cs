/*
 * A ball is thrown from one of two spawn points and moves along its local down axis until its
 * "Casse" animator flag is set. While it overlaps triggers, it bounces off named walls by taking a
 * random new heading and crushes unpicked animals. Two clicks crack it and then break it. After
 * Duration seconds it is destroyed two seconds later, and any bounce in that window breaks it
 * first.
 */
using UnityEngine;

public class Boule : MonoBehaviour { //Impulsion de la boule

	public float Speed = 2; //vitesse de la boule
	public float Duration = 10f; //temp de vie avant qu'elle se casse

	private bool DansBoxBas,DansBoxHaut;
	private Vector3 PosSpawnDroit,PosSpawnGauche; //position de lancer de la boule
	private float TimeFix; //temp fix après la creation de la boule
	private bool CanDestroy;
	private Animator Anim;
	public bool isInv;
	Transform myTransform;
	private int NbrToucher;
	public SphereCollider Col; //collider de la boule


	void Start () {

		Col = GetComponent<SphereCollider> ();

		// GetInt returns 0 for a missing key, so the throw sound plays only once "BoutonSons" has
		// been stored as nonzero.
		if(PlayerPrefs.GetInt("BoutonSons") != 0){
			GetComponent<AudioSource>().Play();
		}
		myTransform = transform;
		CanDestroy = false;
		// For example, a ball created at fixed time 3 with Duration 10 turns on CanDestroy after
		// 13 seconds and is destroyed at about 15 seconds.
		TimeFix = Time.fixedTime;
		PosSpawnDroit = GameObject.Find ("SpawnDroit").transform.position;
		PosSpawnGauche = GameObject.Find ("SpawnGauche").transform.position;

		Anim = gameObject.GetComponent<Animator> ();

		//choix de lancer sur la gauche ou droite
		int SpawnRandom = Random.Range (0, 2);
		if (SpawnRandom == 0) {
			// The flag for the box side the ball starts in begins true and is cleared when the
			// ball leaves that door's trigger. Only when both flags are false do the doors act as
			// walls.
			DansBoxBas = false; DansBoxHaut = true;
			myTransform.position= PosSpawnDroit;
			if(!isInv)myTransform.eulerAngles = new Vector3(0, 0, -30);
			else myTransform.eulerAngles = new Vector3(0, 0, 25);

		}else{
			DansBoxBas = true; DansBoxHaut = false;
			myTransform.position = PosSpawnGauche;
			if(isInv)myTransform.eulerAngles = new Vector3(0, 0, 200);
			else myTransform.eulerAngles = new Vector3(0, 0, 180);
		}
	}

	void Update () {

		if (Time.fixedTime > TimeFix + Duration && !CanDestroy) { 
			CanDestroy = true;Destroy (gameObject, 2);
		}

		if(!Anim.GetBool("Casse"))myTransform.Translate(Vector3.down * Speed * Time.deltaTime);
		if (Input.GetMouseButtonDown(0)) { //casser la boule au bout de deux clics
			// The radius is widened to 1.5 only for this raycast, which makes the ball easier to
			// hit. It is set back to 0.8 afterwards so bounces and crushing keep the smaller
			// radius.
			Col.radius = 1.5f;
			var RayOrbit = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// The mask ~(1 << 17) lets the ray hit every layer except 17, up to 1000 units away.
			if(Physics.Raycast(RayOrbit, out hit,1000, ~(1 << 17))) { 
				if(hit.rigidbody == Col.rigidbody) {
					NbrToucher++;
					if(NbrToucher == 1){Anim.SetBool("Fissure",true);}
					if(NbrToucher == 2){Anim.SetBool("Casse",true);//elle se casse
					}
				}
			}
			Col.radius = 0.8f;
		}

	}

	void OnTriggerStay(Collider other) {


		if(!Anim.GetBool("Casse"))CheckCollision (other);
		//Trajectoire sous la boule
		if (other.gameObject.name.Length > 6 && !Anim.GetBool("Casse") && other.gameObject.name.Substring(0,6) == "Animal" && !other.gameObject.GetComponent<ControlAnimal>().Picked)
		{
			//Ecraser l'animal
			Ecrase(other.gameObject);
		}
	}

	void OnTriggerExit(Collider other){
		//Gestion des portes de la caisse
		if(other.gameObject.name == "PorteBas"){DansBoxBas = false;}
		if(other.gameObject.name == "PorteHaut"){DansBoxHaut = false;}
	}

	void Ecrase(GameObject go){

		//gérer les scores des animaux
		if(go != null && go.GetComponent<ControlAnimal>().state != ControlAnimal.MovementState.Explose){

			Instantiate(go.GetComponent<ControlAnimal>().PrefabScoreAnimalMoinDix,go.transform.position,Quaternion.identity);
			ControlAnimal CAscript = go.GetComponent<ControlAnimal>();
			if(CAscript){
				CAscript.state = ControlAnimal.MovementState.Explose;
				go.GetComponent<Animator>().SetTrigger("Explose");
				go.transform.localScale /= 2;
				CAscript.IsMoving = false;
				CAscript.CanPick = false;
				CAscript.flagAdetruire = true;
				Destroy(go,2);
			}


		}
	}

	void CheckCollision(Collider Col){

		//Rebond sur les murs
		if (isInv) {
			if(Col.name == "MurEnclosGauche"){
				ReverseXDroit ();
			}if(Col.name == "MurEnclosDroit"){
				ReverseXGauche();
			}if(Col.name == "MurEnclosHaut"){
				ReverseYHaut();
			}if(Col.name == "MurEnclosBas"){
				ReverseYBas();
			}
		}

			if(Col.name == "MurEnclosGauche"){
				ReverseXDroit ();
			}if(Col.name == "MurEnclosDroit"){
				ReverseXGauche();
			}if(Col.name == "MurBas"){
				ReverseYHaut();
			}if(Col.name == "MurHaut"){
				ReverseYBas();
			}if(Col.name == "MurDroit"){
				ReverseXGauche();
			}if(Col.name == "MurGauche"){
				ReverseXDroit();
			}if(Col.name == "PorteBas" && !DansBoxBas && !DansBoxHaut){
				ReverseYHaut();
			}if(Col.name == "PorteHaut" && !DansBoxBas && !DansBoxHaut){
				ReverseYBas();

			}

	}

	void ReverseXDroit(){
		if (CanDestroy) {
			Anim.SetBool ("Casse", true);
		}
		// With motion (sin θ, -cos θ), angles from 30 to 140 give positive x. The other reversals
		// use 210 to 340 for negative x, 110 to 260 for positive y, and -70 to 70 for negative y.
		myTransform.localEulerAngles = new Vector3 (0, 0, Random.Range (30f, 140f));
	}
	void ReverseXGauche(){
		if (CanDestroy) {
			Anim.SetBool ("Casse", true);
		}
		myTransform.localEulerAngles = new Vector3(0, 0, Random.Range(210f,340f));
	}
	void ReverseYHaut(){
		if (CanDestroy) {
			Anim.SetBool ("Casse", true);
		}
		myTransform.localEulerAngles = new Vector3(0, 0, Random.Range(110f,260f));
	}
	void ReverseYBas(){
		if (CanDestroy) {
			Anim.SetBool ("Casse", true);
		}
		myTransform.localEulerAngles = new Vector3(0, 0, Random.Range(-70f,70f));
	}


}

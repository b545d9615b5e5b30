/*
 * Lets the player pick up an animal with the mouse, drag it across the screen and drop it into the
 * left pen, the right pen, a hole or open ground. Update handles the whole cycle: press picks the
 * animal and calls Grossit, holding the button moves it, and release picks between the Tombe
 * coroutine and Relache. Relache sorts the drop by pen and by the object's name prefix into a
 * scoring path or a failure path. The scoring path feeds a combo counter and clears a pen once
 * enough animals sit in it. Scene objects, combo timing and combo counts are static, so every
 * dragged animal shares them.
 */
using UnityEngine;
using System.Collections;

public class MouseDrag : MonoBehaviour {

	private Vector3 screenPoint;
	private Vector3 offset;
	public bool flagCommencePositionDroit = true;
	/// <summary>
	/// Static so that all animals share one lookup, filled again by each instance's Awake.
	/// </summary>
	private static GameObject ManagerAnimation;

	/// <summary>
	/// Scale the animal had just before it was picked up; Grossit records it and Relache restores
	/// it.
	/// </summary>
	public Vector3 ScaleInit;
	private Vector3 ScaleUp;

	/// <summary>
	/// Per-axis amount removed from the scale at each falling step in Tombe; it is also the stop
	/// size on levels other than ice.
	/// </summary>
	private static Vector3 ScaleTombe;
	/// <summary>
	/// Scale x below which the ice-level fall stops and the splash prefab appears.
	/// </summary>
	private static float ScalePlouf;
	
	private static GameObject BoundsEnclosGauche;
	private static GameObject BoundsEnclosDroit;
	
	public float TimeDebutRelache;
	public float TempsBonus;
	
	public float TimeDepartClignotement;
	public float temps;
	/// <summary>
	/// A pen is cleared when exactly this many objects carry that pen's tag.
	/// </summary>
	private int NbrAnimauxValidation = 10;
	public float TempsrestantAvantExplosion;
	
	public float TempsrestantAvantClignotement;
	
	public bool flagRelache;
	public bool flagDetruitEnclosGauche;
	public bool flagDetruitEnclosDroit;
	
	public bool flagStartControleTemps;
	
	ControlAnimal ControlAnimalScript;
	
	private Animator Anim;
	
	/// <summary>
	/// Guards against picking the same animal twice before release; Update resets it to 0 on button
	/// up.
	/// </summary>
	private int nbrSelect;
	
	private static GameObject MenuPause;
	private static AnimationPause Pause;
	
	private GameObject[] BoundsVide;
	
	bool isFall;
	bool isCielLevel;
	bool isGlaceLevel;
	
	public GameObject PrefabPlouf;

	Bounds BoundsColPause;
	
	/// <summary>
	/// Maximum gap in seconds between two correct placements for the combo count to keep growing.
	/// </summary>
	static float TempEntreCombo = 1f;
	
	/// <summary>
	/// Time.fixedTime of the last correct placement in either pen, shared by both combo methods.
	/// </summary>
	static float TimerCombo ;
	static int NbrComboD;
	static int NbrComboG;
	
	public static GameObject Combo1;
	public static GameObject Combo2;
	public static GameObject Combo3;
	public static GameObject Combo4;
	public GameObject PrefabFumeeDisparition;
	
	/// <summary>
	/// Combo bonus total for the level; Awake sets it to zero and the combo methods add 40, 60, 80
	/// or 100.
	/// </summary>
	public static int iScoreCombo;

	Transform myTransforme;
	public bool bPrisCadeau;

	private void Awake()
	{
		iScoreCombo=0;
		Combo1 =  GameObject.Find("Combo1");
		Combo2 =  GameObject.Find("Combo2");
		Combo3 =  GameObject.Find("Combo3");
		Combo4 =  GameObject.Find("Combo4");
		BoundsEnclosGauche = GameObject.Find("DropEnclosGauche");
		BoundsEnclosDroit = GameObject.Find("DropEnclosDroit");
		ManagerAnimation = GameObject.Find("ManagerAnimation");
		MenuPause = GameObject.Find("BoutonPause");
		BoundsColPause = GameObject.Find("ColPause").renderer.bounds;
		BoundsVide = GameObject.FindGameObjectsWithTag("Trou");
		Pause = MenuPause.GetComponent<AnimationPause>();	
		ControlAnimalScript = gameObject.GetComponent<ControlAnimal>();
		
		Anim = gameObject.GetComponent<Animator>();
		
		ScaleTombe = new Vector3(0.05f,0.05f,0.05f);
		ScalePlouf = 0.28f;
		
		// The dragged animal is moved to layer 13 by Grossit, so these calls let it pass through
		// layers 14, 9 and 10 while held. The settings are global to the physics engine, not to
		// this object.
		Physics.IgnoreLayerCollision(13,14);
		
		Physics.IgnoreLayerCollision(13,9);
		Physics.IgnoreLayerCollision(13,10);
		
		// Except on the three named levels, layer 14 also ignores itself and layer 17.
		if (Application.loadedLevelName != "World7Jungle" && Application.loadedLevelName != "World4Glace" && Application.loadedLevelName != "World3Poisson") 
		{
			Physics.IgnoreLayerCollision(14,14);
			Physics.IgnoreLayerCollision(14,17);
		}
		if (Application.loadedLevelName == "World8Ciel") 
		{
			isCielLevel = true;
		}
		if (Application.loadedLevelName == "World4Glace") 
		{
			isGlaceLevel = true;
		}
		
		cam = Camera.main;
	}
	
	Camera cam;
	
	void Update(){
		if ( Input.GetMouseButtonDown(0)){
			Ray ray = cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			// The mask ~(1<<17) leaves layer 17 out of the raycast. The hit must be the rigidbody
			// of this animal's child sphere collider, so a click on another animal does not pick
			// this one.
			if (Physics.Raycast(ray,out hit,1000,~(1<<17)) && hit.rigidbody == this.GetComponentInChildren<SphereCollider>().rigidbody && ControlAnimalScript.CanPick && nbrSelect < 1 && !Pause.paused)
			{
				nbrSelect++;
				ControlAnimalScript.Picked = true;
				// Snaps the animal to the cursor at depth 10 in front of the camera. Parenting it
				// to the camera's parent keeps it with the view.
				gameObject.transform.position = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
				gameObject.transform.parent = cam.transform.parent;
				
				// Offset between the depth-10 point and the depth-0 point under the cursor. The
				// drag code adds it back so the animal stays at depth 10 while it follows the
				// cursor.
				offset = gameObject.transform.position - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
				
				
		// ****SONS****
				if (PlayerPrefs.GetInt("BoutonSons")!=0)
				{
					audio.Play();
				}
				
				Grossit();
				
				myTransforme = transform;
			}
		}
		
		// Dragging pauses while the pointer ray crosses the pause button's collider bounds.
		if (ControlAnimalScript.Picked && Input.GetMouseButton(0) && !BoundsColPause.IntersectRay(cam.ScreenPointToRay(Input.mousePosition)))
		{
			// Clamps the cursor to the camera's pixel rectangle, so an animal dragged off screen
			// stays at the edge. For example, a mouse x of 1300 on a 1280-pixel view uses 1280.
			if (Input.mousePosition.x >= cam.pixelWidth)
			{
				vTemp.x = cam.pixelWidth;
			}
			else if (Input.mousePosition.x <= 0)
			{
				vTemp.x = 0;
			}
			else
			{
				vTemp.x=Input.mousePosition.x;
			}
			if (Input.mousePosition.y >= cam.pixelHeight)
			{
				vTemp.y = cam.pixelHeight;
			}
			else if (Input.mousePosition.y <=0)
			{
				vTemp.y=0;
			}
			else
			{
				vTemp.y=Input.mousePosition.y;
			}
			vTemp.z = 0;
			myTransforme.position = cam.ScreenToWorldPoint(vTemp)+offset;
		}
		
		if ( Input.GetMouseButtonUp(0) && ControlAnimalScript.Picked){
			
				
			if (!isCielLevel)
			{
				// Shrinks the collider to almost nothing before the bounds tests below; Relache
				// sets the radius again afterwards.
				transform.gameObject.GetComponent<SphereCollider>().radius = 0.0001f;
			}
			// Only when the cursor is past both the right and top edges is the animal moved back
			// to the raw cursor point.
			if (Input.mousePosition.x>cam.pixelWidth && Input.mousePosition.y > cam.pixelHeight)
			{	
				myTransforme.position = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
			}
			
			// A pen test is made first, so an animal overlapping a pen and a hole goes into the
			// pen.
			if(BoundsEnclosGauche.collider.bounds.Intersects (transform.collider.bounds))
			{
				ControlAnimalScript.DansEnclosGauche = true;
			}
			else if (BoundsEnclosDroit.collider.bounds.Intersects (transform.collider.bounds))
			{
				ControlAnimalScript.DansEnclosDroit = true;
			}
			else
			{
				ControlAnimalScript.DansEnclosGauche = false;
				ControlAnimalScript.DansEnclosDroit = false;
			}
			
			if (!ControlAnimalScript.DansEnclosGauche && !ControlAnimalScript.DansEnclosDroit)
			{
				// Any hole tagged Trou whose renderer bounds overlap the animal's collider makes
				// it fall.
				foreach (GameObject go in BoundsVide)
				{
					if(go.renderer.bounds.Intersects(transform.collider.bounds))
					{
						isFall = true;
					}
				}
			}
			
			flagRelache = true;
			
			nbrSelect = 0;
			// Falling needs CanPick still true; the animal is made unpickable and moving before
			// the fall coroutine removes it.
			if (isFall && ControlAnimalScript.CanPick)
			{
				ControlAnimalScript.Picked = false;
				ControlAnimalScript.CanPick = false;
				ControlAnimalScript.state = ControlAnimal.MovementState.Move;
				ControlAnimalScript.MoveNormal();
				
				StartCoroutine(Tombe());
			}
			else
			{
				Relache();
			}
			// Cleared so the next drop starts with a fresh hole test.
			isFall = false;
		}
	}
	
	/// <summary>
	/// Shrinks the animal step by step, one step every 0.05 s, then scores it and destroys it. On
	/// ice it stops once scale x is at or below 0.28: from 1.0, 15 steps give 0.25, about 0.75 s,
	/// and then a splash spawns at the drop point. Pos is read at the start so the score and splash
	/// appear where the animal was dropped.
	/// </summary>
	IEnumerator Tombe()
	{
		Vector3 Pos = gameObject.transform.position; 
		if (isGlaceLevel)
		{
			while (transform.localScale.x > ScalePlouf)
			{
				transform.localScale -= ScaleTombe;
				yield return new WaitForSeconds(0.05f);
			}
			
			GameObject plouf = Instantiate(PrefabPlouf, Pos, Quaternion.identity) as GameObject;
			if (PlayerPrefs.GetInt("BoutonSons")!=0)
				{
					plouf.GetComponent<AudioSource>().Play();
				}
		}
		else
		{
			while (transform.localScale.x > ScaleTombe.x)
			{
				transform.localScale -= ScaleTombe;
				yield return new WaitForSeconds(0.05f);
			}
		}
		
			// The minus-ten score prefab is skipped when bPrisCadeau is set.
			if(!bPrisCadeau)
			{
				Instantiate (ControlAnimalScript.PrefabScoreAnimalMoinDix, Pos, Quaternion.identity);
			}
			// The score text turns red only when the level total has gone negative and the text is
			// still white.
			if(AnimeFinMonde.instance.totalScoreLevel < 0 && AnimeFinMonde.instance.goCurrentScore.guiText.color == Color.white)
			{
				AnimeFinMonde.instance.goCurrentScore.guiText.color = Color.red;
			}
			Destroy(gameObject);
	}
	
	Vector3 vTemp = new Vector3();
	/// <summary>
	/// Ends a drag that did not fall into a hole. It restores the collider and size, then either
	/// settles the animal in a pen and checks the pen or makes it pickable again on the ground.
	/// </summary>
	void Relache(){
		ControlAnimalScript.IsMoving = true;
		ControlAnimalScript.Picked = false;
		transform.gameObject.GetComponent<SphereCollider>().radius = 0.7f;
		
		// On the jungle level the scale is halved, undoing the doubling from Grossit; on other
		// levels it is set back to ScaleInit.
		if (Application.loadedLevelName == "World7Jungle")
			myTransforme.localScale/=2;
		else
			myTransforme.localScale = ScaleInit;
		
		if (ControlAnimalScript.DansEnclosGauche || ControlAnimalScript.DansEnclosDroit) // collider Enclos
		{
			transform.gameObject.GetComponent<SphereCollider>().radius = 0.4f;
			ControlAnimalScript.CanPick = false;
			ControlAnimalScript.state = ControlAnimal.MovementState.Move;
			ControlAnimalScript.MoveNormal();
			Anim.SetBool("Enclos",true);
			
			// Si on lache l'animal colere
			if (gameObject.GetComponent<Seek>())
			{

				AnimeFinMonde TestAnimalColereScript = ManagerAnimation.GetComponent<AnimeFinMonde>();
				if (ControlAnimalScript.DansEnclosGauche)
				{
					TestAnimalColereScript.flagDetruitEnclosGauche = true;
				}
				else
				{
					TestAnimalColereScript.flagDetruitEnclosDroit = true;
				}
				
				TestAnimalColereScript.flagFail = true;
				TestAnimalColereScript.enabled = true;
				TestAnimalColereScript.Start();
			}
			
			// Moving to layer 9 with sorting order -1 draws the animal behind the held one.
			gameObject.layer = 9; //Dans les Enclos
			gameObject.renderer.sortingLayerName = "Enclos";
			gameObject.renderer.sortingOrder = -1;
			
			// Peaufinage
			if (isCielLevel)
			{
				// On the sky level a penned animal is shrunk to two thirds of its start size,
				// loses its collider, goes idle and is parented to the pen object.
				transform.localScale = ScaleInit/1.5f;
				transform.gameObject.GetComponent<SphereCollider>().enabled = false;
				ControlAnimalScript.IsMoving = false;
				ControlAnimalScript.state = ControlAnimal.MovementState.Idle;
				ControlAnimalScript.Idle();
				if (ControlAnimalScript.DansEnclosGauche)
				{
					transform.parent = BoundsEnclosGauche.transform;
				}
				else
				{
					transform.parent = BoundsEnclosDroit.transform;
				}
			}
			else if	(isGlaceLevel)
			{
				if (ControlAnimalScript.DansEnclosGauche)
				{
					transform.parent = BoundsEnclosGauche.transform;
				}
				else
				{
					transform.parent = BoundsEnclosDroit.transform;
				}
			}
			
			// Verification que si l'animal entre dans le bon enclos 
			if (ControlAnimalScript.DansEnclosGauche)
			{
				// The first 12 or 11 characters of the object name decide whether it belongs to
				// the left or right pen.
				if (gameObject.name.Substring(0,12) == "AnimalGauche")
				{
					TestAnimalGaucheDansBonEnclos();
				}
				if (gameObject.name.Substring(0,11) == "AnimalDroit")
				{
					TestAnimalDroitDansEnclosGauche();
				}
			}
			else if  (ControlAnimalScript.DansEnclosDroit)
			{
				if (gameObject.name.Substring(0,11) == "AnimalDroit")
				{
					TestAnimalDroitDansBonEnclos();
				}
				if (gameObject.name.Substring(0,12) == "AnimalGauche")
				{
					TestAnimalGaucheDansEnclosDroit();
				}
			}
		}
		else if (!ControlAnimalScript.DansEnclosGauche && !ControlAnimalScript.DansEnclosDroit)
		{
			// Dropped on open ground: the animal can be picked again and goes to layer 10.
			ControlAnimalScript.CanPick = true;
			
			gameObject.renderer.sortingLayerName = "Enclos";
			gameObject.renderer.sortingOrder = 0;
			gameObject.layer = 10;
		}
	}
	/// <summary>
	/// Counts a correct left-pen placement toward the combo, then tags the animal. The tag is set
	/// before the search, so the search counts this animal too. When the count reaches the
	/// threshold, every tagged animal is replaced by smoke and a plus-ten prefab.
	/// </summary>
	public void TestAnimalGaucheDansBonEnclos() //Compte pour l'enclos Gauche
	{
		CombotGauche();
		gameObject.tag = "EnclosGauche";
		ControlAnimalScript.DansEnclosGauche = true;
		
		GameObject [] ListeAnimauxSurlaBarreGauche = GameObject.FindGameObjectsWithTag("EnclosGauche");

		if (ListeAnimauxSurlaBarreGauche.Length == NbrAnimauxValidation)
		{
			if (PlayerPrefs.GetInt("BoutonSons")!=0)
				{
					ManagerAnimation.GetComponent<AudioSource>().Play();
				}
			foreach (GameObject go in ListeAnimauxSurlaBarreGauche)
			{
				Instantiate(PrefabFumeeDisparition, go.transform.position, Quaternion.identity);
				Instantiate(go.GetComponent<ControlAnimal>().PrefabScoreAnimalPlusDix, go.transform.position, Quaternion.identity);
				Destroy(go);
			}
			// The score text turns back to white when the total is positive again.
			if(AnimeFinMonde.instance.totalScoreLevel>0 && AnimeFinMonde.instance.goCurrentScore.guiText.color == Color.red)
			{
				AnimeFinMonde.instance.goCurrentScore.guiText.color = Color.white;
			}
		}
	}
	/// <summary>
	/// A left-side animal in the right pen fails the level through AnimeFinMonde with the right pen
	/// flagged. On sky and ice levels the animal's state is also set to Explose.
	/// </summary>
	void TestAnimalGaucheDansEnclosDroit()
	{
		ControlAnimalScript.DansEnclosDroit = true;
		if ( isCielLevel || isGlaceLevel)
		{
			ControlAnimalScript.state = ControlAnimal.MovementState.Explose;
		}

		AnimeFinMonde TestAnimalColereScript = ManagerAnimation.GetComponent<AnimeFinMonde>();
		TestAnimalColereScript.flagDetruitEnclosDroit = true;
		TestAnimalColereScript.flagFail = true;
		TestAnimalColereScript.enabled = true;
		TestAnimalColereScript.Start();
	}
	void TestAnimalDroitDansEnclosGauche()
	{
		ControlAnimalScript.DansEnclosGauche = true;
		if (isCielLevel|| isGlaceLevel)
		{
			ControlAnimalScript.state = ControlAnimal.MovementState.Explose;
		}
		
		AnimeFinMonde TestAnimalColereScript = ManagerAnimation.GetComponent<AnimeFinMonde>();
		TestAnimalColereScript.flagDetruitEnclosGauche = true;
		TestAnimalColereScript.flagFail = true;
		TestAnimalColereScript.enabled = true;
		TestAnimalColereScript.Start();
	}
	/// <summary>
	/// Mirror of TestAnimalGaucheDansBonEnclos for the right pen and the EnclosDroit tag.
	/// </summary>
	public void TestAnimalDroitDansBonEnclos() //Compte pour l'enclos Droit
	{
		CombotDroit();
		gameObject.tag = "EnclosDroit";
		ControlAnimalScript.DansEnclosDroit = true;
		
		GameObject [] ListeAnimauxSurBarreDroite = GameObject.FindGameObjectsWithTag("EnclosDroit");
		if (ListeAnimauxSurBarreDroite.Length == NbrAnimauxValidation)
		{
			if (PlayerPrefs.GetInt("BoutonSons")!=0)
				{
					ManagerAnimation.GetComponent<AudioSource>().Play();
				}
			foreach (GameObject go in ListeAnimauxSurBarreDroite)
			{
				Instantiate(PrefabFumeeDisparition, go.transform.position, Quaternion.identity);
				Instantiate(go.GetComponent<ControlAnimal>().PrefabScoreAnimalPlusDix, go.transform.position, Quaternion.identity);
				Destroy(go);
			}
			if(AnimeFinMonde.instance.totalScoreLevel>0 && AnimeFinMonde.instance.goCurrentScore.guiText.color == Color.red)
			{
				AnimeFinMonde.instance.goCurrentScore.guiText.color = Color.white;
			}
		}
	}
	
	/// <summary>
	/// Called on pick-up. It saves the current scale in ScaleInit before doubling it, so Relache
	/// can restore it. It also moves the animal to the DessusEnclos sorting layer and to layer 13.
	/// </summary>
	void Grossit()
	{
		ControlAnimalScript.IsMoving = false;
		ScaleInit = transform.localScale;
		transform.localScale *= 2f;
		
		gameObject.renderer.sortingLayerName = "DessusEnclos";
		gameObject.renderer.sortingOrder = -1;
		gameObject.layer = 13;
		transform.gameObject.GetComponent<SphereCollider>().radius = 0.5f;
	}
	
	
	/// <summary>
	/// Right-pen combo step. A right placement resets the left count. The right count grows only
	/// when this placement comes within TempEntreCombo of the previous one. Example: placements at
	/// 10.0, 10.5, 11.2 and 11.8 s give counts 0, 1, 2 and 3, so Combo1 shows and 40 points are
	/// added.
	/// </summary>
	void CombotDroit()
	{
		NbrComboG=0;
		
		if(Time.fixedTime - TimerCombo > TempEntreCombo)
		{
			NbrComboD=0;
		}
		if(Time.fixedTime < TimerCombo + TempEntreCombo)
		{
			NbrComboD += 1;
		}
		
		// Rewards fire at counts 3, 5, 7 and 10; only 10 resets the count, so a new run starts
		// after the largest bonus.
		if(NbrComboD == 10)
		{
			GameObject go = Instantiate(Combo4) as GameObject;
			go.GetComponentInChildren<SpriteRenderer>().enabled = true;
			go.GetComponentInChildren<ComboZoom>().enabled = true;
			Destroy(go, 2f);
			iScoreCombo += 100;
			// The bonus also adds to the ScoreCombo value kept in PlayerPrefs, which persists
			// across sessions.
			PlayerPrefs.SetInt("ScoreCombo",PlayerPrefs.GetInt("ScoreCombo") + 100);
			NbrComboD=0;
		}
		else if(NbrComboD == 7)
		{
			GameObject go = Instantiate(Combo3) as GameObject;
			go.GetComponentInChildren<SpriteRenderer>().enabled = true;
			go.GetComponentInChildren<ComboZoom>().enabled = true;
			Destroy(go, 2f);
			iScoreCombo += 80;
			PlayerPrefs.SetInt("ScoreCombo",PlayerPrefs.GetInt("ScoreCombo") + 80);
		}
		else if(NbrComboD == 5)
		{
			GameObject go = Instantiate(Combo2) as GameObject;
			go.GetComponentInChildren<SpriteRenderer>().enabled = true;
			go.GetComponentInChildren<ComboZoom>().enabled = true;
			Destroy(go, 2f);
			iScoreCombo += 60;
			PlayerPrefs.SetInt("ScoreCombo",PlayerPrefs.GetInt("ScoreCombo") + 60);
		}
		else if(NbrComboD == 3)
		{
			GameObject go = Instantiate(Combo1) as GameObject;
			go.GetComponentInChildren<SpriteRenderer>().enabled = true;
			go.GetComponentInChildren<ComboZoom>().enabled = true;
			Destroy(go, 2f);
			iScoreCombo += 40;
			PlayerPrefs.SetInt("ScoreCombo",PlayerPrefs.GetInt("ScoreCombo") + 40);
		}
		// Saved after the checks, so the next placement is timed against this one.
		TimerCombo = Time.fixedTime;
	}
	
	/// <summary>
	/// Left-pen mirror of CombotDroit: it resets the right count and keeps the left count.
	/// </summary>
	void CombotGauche()
	{
		NbrComboD=0;
		
		if(Time.fixedTime - TimerCombo > TempEntreCombo)
		{
			NbrComboG=0;
		}
		if(Time.fixedTime < TimerCombo + TempEntreCombo)
		{
			NbrComboG += 1;
		}
		
		if(NbrComboG == 10)
		{
			GameObject go = Instantiate(Combo4) as GameObject;
			go.GetComponentInChildren<SpriteRenderer>().enabled = true;
			go.GetComponentInChildren<ComboZoom>().enabled = true;
			Destroy(go, 2f);
			iScoreCombo += 100;
			PlayerPrefs.SetInt("ScoreCombo",PlayerPrefs.GetInt("ScoreCombo") + 100);
			NbrComboG=0;
		}
		else if(NbrComboG == 7)
		{
			GameObject go = Instantiate(Combo3) as GameObject;
			go.GetComponentInChildren<SpriteRenderer>().enabled = true;
			go.GetComponentInChildren<ComboZoom>().enabled = true;
			Destroy(go, 2f);
			iScoreCombo += 80;
			PlayerPrefs.SetInt("ScoreCombo",PlayerPrefs.GetInt("ScoreCombo") + 80);
		}
		else if(NbrComboG == 5)
		{
			GameObject go = Instantiate(Combo2) as GameObject;
			go.GetComponentInChildren<SpriteRenderer>().enabled = true;
			go.GetComponentInChildren<ComboZoom>().enabled = true;
			Destroy(go, 2f);
			iScoreCombo += 60;
			PlayerPrefs.SetInt("ScoreCombo",PlayerPrefs.GetInt("ScoreCombo") + 60);
		}
		else if(NbrComboG == 3)
		{
			GameObject go = Instantiate(Combo1) as GameObject;
			go.GetComponentInChildren<SpriteRenderer>().enabled = true;
			go.GetComponentInChildren<ComboZoom>().enabled = true;
			Destroy(go, 2f);
			iScoreCombo += 40;
			PlayerPrefs.SetInt("ScoreCombo",PlayerPrefs.GetInt("ScoreCombo") + 40);
		}
		TimerCombo = Time.fixedTime;
	}
}

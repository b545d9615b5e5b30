/*
 * Spawns animals on a timer whose interval and batch size change as level time passes. Each spawn
 * picks AnimalDroit or AnimalGauche and one of two spawn points at random. It uses the OR variant
 * when a random roll hits and the world's shop flag is set. It may add Seek when no animal on the
 * field has one. Spawned animals are tagged HorsEnclos and named with a side prefix and a running
 * counter, which the pickup code matches on.
 */
using UnityEngine;

public class SpawnManager : MonoBehaviour {

	public GameObject AnimalDroit;
	public GameObject AnimalDroitOR;
	public GameObject AnimalGauche;
	public GameObject AnimalGaucheOR;
	private Vector3 SpawnDroitPos;
	private Vector3 SpawnGauchePos;
	private GameObject AnimalDroitInstance;
	private GameObject AnimalGaucheInstance;
	private int NbrAnimalDroit = 0;
	private int NbrAnimalGauche = 0;
	
	private float timer;
	/// <summary>
	/// Animals created per spawn tick; starts at 1 and is replaced from NbrDebit as level time
	/// passes.
	/// </summary>
	private int DebitLancement = 1;
	/// <summary>
	/// Four parallel schedule arrays of which only the first TailleTableaux entries are read:
	/// TempDebit[j] with NbrDebit[j] sets the batch size, TempAvantDelai[j] with TempDelai[j] sets
	/// the interval.
	/// </summary>
	public float[] TempDebit = new float[20];
	public int[] NbrDebit = new int [20];
	public float[] TempDelai = new float[20];
	public int[] TempAvantDelai = new int [20];
	/// <summary>
	/// Seconds between spawn ticks, 2 until a schedule entry replaces it.
	/// </summary>
	public float TempDelai1 = 2;
	public int TailleTableaux = 10;
	private ControlAnimal ControlAnimalDroit;
	private ControlAnimal ControlAnimalDroitOR;
	private ControlAnimal ControlAnimalGauche;
	private ControlAnimal ControlAnimalGaucheOR;
	/// <summary>
	/// Random.Range(0, Apparition1Sur) is 0 with chance 1 in Apparition1Sur, so a value of 4 gives
	/// the OR variant about one spawn in four.
	/// </summary>
	public int Apparition1Sur ;
	public int NumWorld;
	/// <summary>
	/// Random.Range(0, n) == 1 holds with chance 1 in n for n of 2 or more; with 0 or 1 the range
	/// returns 0, so Seek is never added. Start sets it to 0 outside Warrior mode.
	/// </summary>
	public int randSeekentreUnEt;
	private bool bDejaSeek;

	void Awake()
	{
		// ScoreCombo is reset to 0 each time this manager wakes.
		PlayerPrefs.SetInt ("ScoreCombo", 0);
		SpawnDroitPos = GameObject.Find ("SpawnDroit").transform.position;
		SpawnGauchePos = GameObject.Find ("SpawnGauche").transform.position;
	}
	
	public void Start ()
	{
			bDejaSeek = false;
			timer = Time.fixedTime;
			if (PlayerPrefs.GetString ("Mode") != "Warrior") {
					randSeekentreUnEt = 0;
			}
	}
	
	
	void Update ()
	{
			// Space adds 800 to the saved ScoreCombo.
			if (Input.GetKeyDown ("space")) {
					PlayerPrefs.SetInt ("ScoreCombo", PlayerPrefs.GetInt ("ScoreCombo") + 800);
			}
			// After each tick the schedule is rescanned and the last entry whose threshold the
			// level time exceeds wins. With TempDebit {0, 30} and NbrDebit {1, 2}, ticks after 30
			// seconds spawn two animals.
			if (Time.fixedTime > timer + TempDelai1) {
					for (int i = 0; i < DebitLancement; i++) {
							Spawn ();
					}
					timer = Time.fixedTime;

					float TempsNiveau = Time.timeSinceLevelLoad;
					for (int j = 0; j <= TailleTableaux - 1; j++) {
							if (TempsNiveau > TempDebit [j]) {
									DebitLancement = NbrDebit [j];
							}
							if (TempsNiveau > TempAvantDelai [j]) {
									TempDelai1 = TempDelai [j];
							}
					}
			}
	}

	/// <summary>
	/// Restarts the interval so the next tick comes a full TempDelai1 later.
	/// </summary>
	public void RebootTimer()
	{
			timer = Time.fixedTime;
	}
	
	void Spawn()
	{
		// 0 picks the AnimalDroit type and 1 picks AnimalGauche, with even odds.
		int RandomAnimal = Random.Range(0,2);
		if (RandomAnimal == 0)
		{
			ControlAnimalDroit = AnimalDroit.GetComponent<ControlAnimal>();
			ControlAnimalDroitOR = AnimalDroitOR.GetComponent<ControlAnimal>();
			
			int RandomStart = Random.Range(0, 2);
			if(RandomStart == 0)
			{
				// The box flags are written on the prefabs' ControlAnimal before instancing, so
				// each copy starts with them: top box for SpawnDroit, bottom box for SpawnGauche.
				ControlAnimalDroit.DansBoxBas = false;
				ControlAnimalDroitOR.DansBoxBas = false;
				ControlAnimalDroit.DansBoxHaut = true;
				ControlAnimalDroitOR.DansBoxHaut = true;
                
				// The OR variant needs both the random hit and the AnimauxShop flag for NumWorld
				// saved as 1.
				if (Random.Range(0,Apparition1Sur) == 0 && PlayerPrefs.GetInt ("AnimauxShop"+NumWorld) == 1)
				{
					AnimalDroitInstance = Instantiate(AnimalDroitOR, SpawnDroitPos, Quaternion.identity) as GameObject;
				}
				else
				{
					AnimalDroitInstance = Instantiate(AnimalDroit, SpawnDroitPos, Quaternion.identity) as GameObject;

					if (Random.Range(0,randSeekentreUnEt) == 1)
					{
						bDejaSeek = false;
						// bDejaSeek is recomputed from all HorsEnclos animals, so Seek is added
						// only when none of them already has it.
						GameObject[] GOAnimal = GameObject.FindGameObjectsWithTag("HorsEnclos");						
						foreach (GameObject AnimalTest in GOAnimal) 
							if (AnimalTest.GetComponent<Seek>()) bDejaSeek = true;


						if (!(AnimalDroitInstance.GetComponent<Seek>()) && !bDejaSeek) AnimalDroitInstance.AddComponent<Seek>();
					}
				}
			}
			else
			{
				ControlAnimalDroit.DansBoxBas = true;
				ControlAnimalDroitOR.DansBoxBas = true;
				ControlAnimalDroit.DansBoxHaut = false;
				ControlAnimalDroitOR.DansBoxHaut = false;
				
                
				if (Random.Range(0,Apparition1Sur) == 0 && PlayerPrefs.GetInt ("AnimauxShop"+NumWorld) == 1)
				{ 
					AnimalDroitInstance = Instantiate(AnimalDroitOR, SpawnGauchePos, Quaternion.identity) as GameObject;
				}
				else
				{
					AnimalDroitInstance = Instantiate(AnimalDroit, SpawnGauchePos, Quaternion.identity) as GameObject;
					
					if (Random.Range(0,randSeekentreUnEt) == 1)
					{
						bDejaSeek = false;
						GameObject[] GOAnimal = GameObject.FindGameObjectsWithTag("HorsEnclos");						
						foreach (GameObject AnimalTest in GOAnimal) 
							if (AnimalTest.GetComponent<Seek>()) bDejaSeek = true;
						
						if (!(AnimalDroitInstance.GetComponent<Seek>()) && !bDejaSeek) AnimalDroitInstance.AddComponent<Seek>();
					}
				}
			}
			// The counter makes names unique per side, such as AnimalDroit0 and then AnimalDroit1.
			AnimalDroitInstance.tag = "HorsEnclos";
			AnimalDroitInstance.name = "AnimalDroit" + NbrAnimalDroit;
			NbrAnimalDroit = NbrAnimalDroit + 1;
		}
		else
		{
			
			ControlAnimalGauche = AnimalGauche.GetComponent<ControlAnimal>();
			ControlAnimalGaucheOR = AnimalGaucheOR.GetComponent<ControlAnimal>();
			
			int RandomStart = Random.Range(0, 2);
			if(RandomStart == 0)
			{
				ControlAnimalGauche.DansBoxBas = false;
				ControlAnimalGaucheOR.DansBoxBas = false;
				ControlAnimalGauche.DansBoxHaut = true;
				ControlAnimalGaucheOR.DansBoxHaut = true;
                
				if (Random.Range(0,Apparition1Sur) == 0 && PlayerPrefs.GetInt ("AnimauxShop"+NumWorld) == 1)
				{ 
					// Left-side animals use the same two spawn points and box flags as the right
					// side.
					AnimalGaucheInstance = Instantiate(AnimalGaucheOR, SpawnDroitPos, Quaternion.identity) as GameObject;
				}
				else
				{
					AnimalGaucheInstance = Instantiate(AnimalGauche, SpawnDroitPos, Quaternion.identity) as GameObject;
					
					if (Random.Range(0,randSeekentreUnEt) == 1)
					{
						bDejaSeek = false;
						GameObject[] GOAnimal = GameObject.FindGameObjectsWithTag("HorsEnclos");						
						foreach (GameObject AnimalTest in GOAnimal) 
							if (AnimalTest.GetComponent<Seek>()) bDejaSeek = true;
						
						
						if (!(AnimalGaucheInstance.GetComponent<Seek>()) && !bDejaSeek) AnimalGaucheInstance.AddComponent<Seek>();
					}
				}
			}
			else
			{
				ControlAnimalGauche.DansBoxBas = true;
				ControlAnimalGaucheOR.DansBoxBas = true;
				ControlAnimalGauche.DansBoxHaut = false;
				ControlAnimalGaucheOR.DansBoxHaut = false;
				
                
				if (Random.Range(0,Apparition1Sur) == 0 && PlayerPrefs.GetInt ("AnimauxShop"+NumWorld) == 1)
				{ 
					AnimalGaucheInstance = Instantiate(AnimalGaucheOR, SpawnGauchePos, Quaternion.identity) as GameObject;
				}
				else
				{
					AnimalGaucheInstance = Instantiate(AnimalGauche, SpawnGauchePos, Quaternion.identity) as GameObject;
					
					if (Random.Range(0,randSeekentreUnEt) == 1)
					{
						bDejaSeek = false;
						GameObject[] GOAnimal = GameObject.FindGameObjectsWithTag("HorsEnclos");						
						foreach (GameObject AnimalTest in GOAnimal) 
							if (AnimalTest.GetComponent<Seek>()) bDejaSeek = true;
						
						
						if (!(AnimalGaucheInstance.GetComponent<Seek>()) && !bDejaSeek) AnimalGaucheInstance.AddComponent<Seek>();
					}
				}
			}
			AnimalGaucheInstance.tag = "HorsEnclos";
			AnimalGaucheInstance.name = "AnimalGauche" + NbrAnimalGauche;
			NbrAnimalGauche = NbrAnimalGauche + 1;
		}
	}
}

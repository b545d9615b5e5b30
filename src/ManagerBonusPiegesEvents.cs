/*
 * Spawns copies of Prefab_ at random points inside this object's BoxCollider after a random delay
 * between RandomTimerEntre and Et seconds. Before spawning, it moves Prefab_'s own transform to
 * new random spots until its collider is clear of each object tagged Events, or until the tries
 * run out. A spawn happens only when the scene allows it. The manager named ManagerCaisseSoins
 * instead spawns only when a sick animal exists and no crate is present. After each attempt,
 * Update calls Start again to draw a new delay and position.
 */
using UnityEngine;
using System.Collections;

public class ManagerBonusPiegesEvents : MonoBehaviour {

	public GameObject Prefab_;

	private float TimeFix;

	private float posX;
	private float posY;
	private Vector3 pos;


	private float BoundsMinX;
	private float BoundsMinY;
	private float BoundsMaxX;
	private float BoundsMaxY;


	/// <summary>
	/// Start replaces this with Random.Range(RandomTimerEntre, Et). Example: with 5 and 10, the
	/// delay falls between 5 and 10 seconds.
	/// </summary>
	private float TimerPop = 20.0f;
	public float RandomTimerEntre;
	public float Et ;
	private string SceneName;

	/// <summary>
	/// This value is static, so every manager sees the last spawn time of any manager. Each Awake
	/// also resets it.
	/// </summary>
	private static float StaticTime;


	void Awake ()
	{
		BoundsMinX = GetComponent<BoxCollider>().bounds.min.x; 
		BoundsMinY =  GetComponent<BoxCollider>().bounds.min.y;
		BoundsMaxX =  GetComponent<BoxCollider>().bounds.max.x;
		BoundsMaxY =  GetComponent<BoxCollider>().bounds.max.y;
		StaticTime = Time.fixedTime;
	}

	void Start ()
	{
		TimeFix = Time.fixedTime;
		TimerPop = Random.Range (RandomTimerEntre, Et);


		posX = Random.Range (BoundsMinX, BoundsMaxX);
		posY =  Random.Range (BoundsMinY, BoundsMaxY);
		pos = new Vector3(posX,posY,0);
		Prefab_.transform.position = pos;
		

		SceneName = Application.loadedLevelName;


	}


	void Update ()
	{

		if (Time.fixedTime > TimeFix + TimerPop)
		{
			GameObject[] GoTabLVL;
			GoTabLVL = GameObject.FindGameObjectsWithTag("Events");
			// At most 100 spots are tried for one spawn; if none is free the last one is kept.
			int NbrEssais = 0;

			foreach (GameObject go in GoTabLVL)
			{
				// In World7Jungle in Warrior mode, only the distance between centres is checked.
				// Everywhere else, overlapping bounds also force a retry.
				if(SceneName == "World7Jungle"&& PlayerPrefs.GetString("Mode") == "Warrior")
				{
					if (Prefab_.collider != null && go.collider != null)
					{
						while (NbrEssais++ < 100 && Vector3.Distance(Prefab_.collider.transform.position, go.collider.transform.position) < 1.0f)
						{
							posX = Random.Range (BoundsMinX, BoundsMaxX);
							posY =  Random.Range (BoundsMinY, BoundsMaxY);
							pos = new Vector3(posX,posY,0);
							Prefab_.transform.position = pos;
						}
					}
				}

				else{
					if (Prefab_.collider != null && go.collider != null)
					{
					while (NbrEssais++ < 100 && (Prefab_.collider.bounds.Intersects(go.collider.bounds) || Vector3.Distance(Prefab_.collider.transform.position, go.collider.transform.position) < 1.0f))
						{
						posX = Random.Range (BoundsMinX, BoundsMaxX);
						posY =  Random.Range (BoundsMinY, BoundsMaxY);
						pos = new Vector3(posX,posY,0);
						Prefab_.transform.position = pos;
						}
					}
				}

			}

			// Other managers spawn only when fewer than three Events exist, no Tourbillon(Clone)
			// exists, and no event name starts with Piege or Flaque.
			if (gameObject.name != "ManagerCaisseSoins")
			{
				GameObject MonEvent = null;
				int count = 0;
				foreach (GameObject go in GoTabLVL)//Comparer Events et Piege otherObject 
				{
					if(go.name.Length>5)
					{
						if(go.name.Substring(0,5)=="Piege"|| go.name.Substring(0,6)=="Flaque")
						{
							count ++;

						}
					}
				}
				// StaticTime - Time.fixedTime < -1 holds once more than one second of fixed time
				// has passed since the last spawn by any manager.
				if(GoTabLVL.Length<3 && GameObject.Find("Tourbillon(Clone)") == false && StaticTime - Time.fixedTime < -1 && count == 0)
				{
					MonEvent =Instantiate (Prefab_, pos, Quaternion.identity) as GameObject;
					StaticTime = Time.fixedTime;


					// A spawn within 2.3 units of the origin is parented under MondeRuinesRond and
					// has its scale halved.
					if(SceneName == "World7Jungle" && PlayerPrefs.GetString("Mode") == "Warrior"
					   && MonEvent && Vector3.Distance(Prefab_.collider.transform.position, Vector3.zero) < 2.3f)
					{

						MonEvent.transform.parent = GameObject.Find("MondeRuinesRond").transform;
						MonEvent.transform.localScale /=2;


					}
					count = 0;
				}
			}
			else
			{
				bool bIsAnimalMalade = false;
				bool bIsCaisseAbsente = false;
			
				foreach (GameObject go in GameObject.FindGameObjectsWithTag ("HorsEnclos"))
				{
					if(go.GetComponent<Seek>())
					{
						bIsAnimalMalade = true;
					}
				}
				if (!bIsAnimalMalade)
				{
					// Returning here skips the Start call below. The delay is therefore not drawn
					// again, and the check repeats on each frame until a sick animal exists.
					return;
				}
				foreach (GameObject go in GoTabLVL)//Comparer Events et Piege otherObject 
				{
					if(go.name.Length>6)
					{
						// bIsCaisseAbsente becomes true when a crate event is found. A crate is
						// spawned only while it stays false.
						if(go.name.Substring(0,6)=="Caisse")
						{
							bIsCaisseAbsente = true;
							Debug.Log("Caisse");
						}
					}
				}

				if (bIsAnimalMalade && bIsCaisseAbsente == false)
				{
					Instantiate (Prefab_, pos, Quaternion.identity);
				}

				bIsCaisseAbsente = false;

			}

			// Calling Start again resets TimeFix and draws a fresh delay and spawn position for
			// the next attempt.
			Start();

		}
	}
}

/*
 * Every RandomTimerEntre to Et seconds, a copy of Prefab_Event is spawned. A "Requin" prefab
 * appears at a random x, y inside this object's BoxCollider bounds at z 0; any other prefab
 * appears at its own position, and only when no object named "Requin" is found.
 */
using UnityEngine;

public class ManagerEvent : MonoBehaviour {

	public float RandomTimerEntre = 20f,Et = 30f;
	public GameObject Prefab_Event;
	private float TimeFix,TimerPop;
	private float BoundsMinX,BoundsMinY,BoundsMaxX,BoundsMaxY;
	private float posX, posY;

	void Awake () {
		if (Prefab_Event.name == "Requin") {
			BoundsMinX = gameObject.GetComponent<BoxCollider> ().bounds.min.x;
			BoundsMinY = gameObject.GetComponent<BoxCollider> ().bounds.min.y;
			BoundsMaxX = gameObject.GetComponent<BoxCollider> ().bounds.max.x;
			BoundsMaxY = gameObject.GetComponent<BoxCollider> ().bounds.max.y;
		}
	}

	void Start () {
		TimeFix = Time.fixedTime;
		TimerPop = (Random.Range (RandomTimerEntre, Et));

		posX = Random.Range (BoundsMinX, BoundsMaxX);
		posY = Random.Range (BoundsMinY, BoundsMaxY);
	}

	void Update () {
		if (Time.fixedTime > TimeFix + TimerPop) {

			if(Prefab_Event.name == "Requin"){
				Instantiate (Prefab_Event, new Vector3 (posX, posY, 0), Quaternion.identity);
			}else if(!GameObject.Find ("Requin")){
				Instantiate (Prefab_Event);
			}

			// Calling Start again restarts the clock and draws a new delay and a new position.
			Start();
		}
	}
}

/*
 * A plane starts at one of six named points, copying that point's position and rotation, and flies
 * along its local down axis until it is destroyed after four seconds. Any unpicked "Animal" object
 * it touches is removed and replaced by a score prefab, and a click on the plane turns it 180
 * degrees.
 */
using UnityEngine;

public class Avion : MonoBehaviour {

	public float Speed = 5f;
	private GameObject[] PointDeDepart;
	private int iPointDeDepart;
	private bool bRetour;

	void Awake(){
		PointDeDepart = new GameObject[6];
		PointDeDepart [0] = GameObject.Find ("Point1");
		PointDeDepart [1] = GameObject.Find ("Point2");
		PointDeDepart [2] = GameObject.Find ("Point3");
		PointDeDepart [3] = GameObject.Find ("Point4");
		PointDeDepart [4] = GameObject.Find ("Point5");
		PointDeDepart [5] = GameObject.Find ("Point6");
	}

	void Start(){
		bRetour = false;
		Destroy(gameObject,4);
		// Int Range excludes the maximum, so the index covers 0 to 5.
		iPointDeDepart = Random.Range (0, PointDeDepart.Length);
		transform.position = PointDeDepart [iPointDeDepart].transform.position;
		transform.rotation = PointDeDepart [iPointDeDepart].transform.rotation;
	}

	void Update () {

		transform.Translate(Vector3.down * Speed * Time.deltaTime);
		
		// bRetour allows only one turn. The trigger handler does not check it, so a plane that has
		// turned still takes animals.
		if (Input.GetMouseButtonDown(0) && !bRetour) {
			var RayOrbit = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(RayOrbit, out hit)) { 
				if(hit.rigidbody == GetComponent<SphereCollider>().rigidbody) {
					transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, transform.localEulerAngles.z + 180);
					bRetour = true;
				}
			}
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.name.Length > 6 && other.gameObject.name.Substring(0,6) == "Animal" && !other.gameObject.GetComponent<ControlAnimal>().Picked)
		{
			    other.gameObject.transform.position = gameObject.transform.position;
				Drop(other.gameObject);
			}
	}

	void Drop(GameObject go){
		ControlAnimal CAscript = go.GetComponent<ControlAnimal>();
		if(CAscript){CAscript.IsMoving = false;CAscript.CanPick = false;CAscript.flagAdetruire = true;
			Instantiate(CAscript.PrefabScoreAnimalMoinDix,go.transform.position,Quaternion.identity);
			Destroy(go); }

	}
}

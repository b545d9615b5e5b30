using UnityEngine;

public class ActiveButton : MonoBehaviour
{

	BoxCollider box;
	public bool Activate;

	// Use this for initialization
	void Start()
	{
		box = gameObject.GetComponent<BoxCollider> ();
	}
	
	// Update is called once per frame
	void Update()
	{
		// The collider follows Activate every frame, so other scripts toggle the button by setting
		// the flag.
		if (Activate) {
			box.enabled = true;
		}else{
			box.enabled = false;
		}
	}
}

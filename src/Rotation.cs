using UnityEngine;

public class Rotation : MonoBehaviour
{
	public float VitesseRotation;
	Vector3 vRotation;
	// Use this for initialization
	void Start()
	{
		// Degrees per frame, so the speed depends on frame rate.
		vRotation = new Vector3 (0, 0, VitesseRotation);
	}

	// Update is called once per frame
	void Update()
	{
		gameObject.transform.Rotate (vRotation);
	}
}

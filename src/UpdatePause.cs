/*
 * Advances its Animator by the real time elapsed each frame, so it keeps animating while
 * Time.timeScale is 0.
 */
using UnityEngine;

public class UpdatePause : MonoBehaviour {
	Animator Anim;
	
	float LastInterval;
	float DeltaTime;
	// Use this for initialization
	void Start () {
		Anim = this.gameObject.GetComponent<Animator>();
		LastInterval = Time.realtimeSinceStartup;
	}
	
	void Update () 
	{
		DeltaTime = Time.realtimeSinceStartup - LastInterval;
		Anim.Update(DeltaTime);
		LastInterval = Time.realtimeSinceStartup;
	}
}

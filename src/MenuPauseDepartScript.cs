/*
 * Sets MenuPauseStarted, which AnimationPause polls to swap this start menu for the main pause
 * menu.
 */
using UnityEngine;

public class MenuPauseDepartScript : MonoBehaviour {
	
	Animator Anim;
	
	// Use this for initialization
	void Start () 
	{
		Anim = this.gameObject.GetComponent<Animator>();
	}

	public void MenuPauseStarted()
	{
		Anim.SetBool("MenuPauseStarted",true);
	}
}

/*
 * Sets MenuPauseFinished, which AnimationPause waits for before destroying the pause menu and
 * resuming.
 */
using UnityEngine;

public class MenuPauseSortieScript : MonoBehaviour {
	
	Animator Anim;
	
	// Use this for initialization
	void Start () 
	{
		Anim = this.gameObject.GetComponent<Animator>();
	}

	public void MenuPauseFinished()
	{
		Anim.SetBool("MenuPauseFinished",true);
	}
}

/*
 * Sets the Animator bool named by Name on the parent menu for any press; AnimationPause polls
 * ReturnToGame among these.
 */
using UnityEngine;

public class MenuPauseScript : MonoBehaviour {
	
	Animator Anim;
	
	public string Name;
	
	// Use this for initialization
	void Start () 
	{
		Anim = this.gameObject.transform.parent.GetComponent<Animator>();
	}


	public void OnMouseUpAsButton()
	{
		Anim.SetBool(Name,true);
	}
	public void OnClick()
	{
		Anim.SetBool(Name,true);
	}
	
	public void OnMouseDown()
	{
		Anim.SetBool(Name,true);
	}
}

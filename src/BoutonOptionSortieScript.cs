/*
 * Raises the Animator's "BoutonSortieFin" flag when BoutonSortieFin is called, marking the exit
 * animation as finished.
 */
using UnityEngine;

public class BoutonOptionSortieScript : MonoBehaviour {
	
	private Animator Anim;
	
	// Use this for initialization
	void Start () {
		Anim = gameObject.GetComponent<Animator>();
	}
	
	public void BoutonSortieFin()
	{
		Anim.SetBool("BoutonSortieFin",true);
	}	
}

using UnityEngine;

public class BoutonOptionRentreScript : MonoBehaviour {
	//logique prefab sprite

	private Animator Anim;

	// Use this for initialization
	void Start () {
		Anim 	= gameObject.GetComponent<Animator>();
	}

	/// <summary>
	/// Meant as an animation event; AnimationAccueil polls this flag to remove the prefab.
	/// </summary>
	public void BoutonRentreFin()
	{
		
		Anim.SetBool("BoutonRentreFin",true);
		
	}
		
}

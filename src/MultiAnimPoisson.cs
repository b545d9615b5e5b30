/*
 * Switches each frame between the parent's sprite and animator and the child's. It first resets to
 * showing the parent. Then, while the parent is picked and its animator is not in "Clignote", it
 * hides the parent renderer and animator and shows the child's instead. While the AnimeFinMonde
 * component on "ManagerAnimation" has flagstop set, the parent view is forced back on and StopMove
 * is called on every frame.
 */
using UnityEngine;

public class MultiAnimPoisson : MonoBehaviour 
{

	SpriteRenderer 	SpriteParent;
	SpriteRenderer 	SpriteEnfant;
	
	Animator		AnimParent;
	Animator 		Anim;
	
	ControlAnimal ControlAnimalParent;

	AnimeFinMonde FinMonde;

	// Use this for initialization
	void Start () 
	{
		FinMonde = GameObject.Find("ManagerAnimation").GetComponent<AnimeFinMonde>();
		
		ControlAnimalParent = gameObject.transform.parent.GetComponent<ControlAnimal>();
		
		SpriteParent = gameObject.transform.parent.GetComponent<SpriteRenderer>();
		SpriteEnfant = gameObject.GetComponent<SpriteRenderer>();
		
		AnimParent = gameObject.transform.parent.GetComponent<Animator>();
		Anim = gameObject.GetComponent<Animator>();
		
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// Because this reset runs every frame, the child is visible only on frames where the
		// picked branch below turns it back on.
		SpriteParent.enabled = true;
		AnimParent.enabled = true;
		Anim.enabled = false;
		SpriteEnfant.enabled = false;
		
		if(ControlAnimalParent.Picked)
		{
			if(AnimParent.GetCurrentAnimatorStateInfo(0).IsName("Clignote")==false)
			{
				AnimParent.enabled = false;
				SpriteParent.enabled = false;
				SpriteEnfant.enabled = true;
				Anim.enabled = true;
			}
		}
		
		if(FinMonde.flagstop == true)
		{
			
			SpriteParent.enabled = true;
			AnimParent.enabled = true;
			Anim.enabled = false;
			SpriteEnfant.enabled = false;
			
			
		FinMonde.StopMove();
		
			
		}
		
	}
	
}

/*
 * Keeps a child sprite in step with its parent on every frame. The child is fully opaque while the
 * parent's ControlAnimal is Picked, and otherwise uses the semi-transparent alpha tint. It also
 * copies the parent renderer's enabled state and sorting order, and mirrors whether the parent
 * Animator's layer 0 is in the "Clignote" state into the child Animator's "Clignote" bool. Start
 * caches all the references, so the parent must carry an Animator, a SpriteRenderer and a
 * ControlAnimal.
 */
using UnityEngine;

public class GereTransparence : MonoBehaviour 
{
	
	ControlAnimal ControlAnimalScriptparent;
	
	public float alpha;
	Color AlphaColor;
	Color NormalColor;
	
	SpriteRenderer 	SpriteParent;
	SpriteRenderer 	SpriteQueue;

	Animator AnimQueue;
	Animator AnimParent;

	// Use this for initialization
	void Start () 
	{
		AnimParent = gameObject.transform.parent.GetComponent<Animator>();
		AnimQueue = gameObject.GetComponent<Animator>();

		SpriteParent = gameObject.transform.parent.GetComponent<SpriteRenderer>();
		SpriteQueue = gameObject.GetComponent<SpriteRenderer>();

		ControlAnimalScriptparent = gameObject.transform.parent.GetComponent<ControlAnimal>();
		
		// alpha is read only here, so changing it after Start does not change the tint.
		AlphaColor = new Color(1f,1f,1f,alpha);
		
		NormalColor = new Color(1f,1f,1f,1f);
	}
	
	
	
	// Update is called once per frame
	void Update () 
	{
		if(ControlAnimalScriptparent.Picked)
			SpriteQueue.color = NormalColor;
		else
			SpriteQueue.color = AlphaColor;
		
		if(!SpriteParent.enabled)
			SpriteQueue.enabled = false;
		else
			SpriteQueue.enabled = true;

		SpriteQueue.renderer.sortingOrder = SpriteParent.renderer.sortingOrder;

		if(AnimParent.GetCurrentAnimatorStateInfo(0).IsName("Clignote")==true)
				AnimQueue.SetBool("Clignote",true);
		else
			AnimQueue.SetBool("Clignote",false);


	}

}

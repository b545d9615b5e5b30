/*
 * A child collider turns clicks into flags on its parent's animator: the first click sets
 * "Fissure", the second sets "Casse", and later clicks change nothing. Both handlers share one
 * counter.
 */
using UnityEngine;

public class BouleCol : MonoBehaviour {

	int NbrToucher;
	Animator Anim;

	void Start () {
		NbrToucher = 0;
		Anim = transform.parent.gameObject.GetComponent<Animator> ();
	}
	
	
	void OnMouseUpAsButton() {
		NbrToucher++;
		if(NbrToucher == 1){Anim.SetBool("Fissure",true);}
		if(NbrToucher == 2){Anim.SetBool("Casse",true);
		}
	}

	void OnClick() {
		NbrToucher++;
		if(NbrToucher == 1){Anim.SetBool("Fissure",true);}
		if(NbrToucher == 2){Anim.SetBool("Casse",true);
		}
	}
	
}

/*
 * On a click, flags a scroll step on ScrollAnimauxShop.instance, forward when this object is named
 * "next" and backward for any other name, then emits 50 particles from "particlesSwitch".
 */
using UnityEngine;

public class NextPrev : MonoBehaviour {


	void OnMouseUpAsButton()
	{
		if (this.gameObject.name == "next")
			ScrollAnimauxShop.instance.isNext = true;
		else
			ScrollAnimauxShop.instance.isPrev = true;

		GameObject.Find("particlesSwitch").GetComponent<ParticleSystem>().Emit(50);
	}

	void OnClick()
	{
		if (this.gameObject.name == "next")
			ScrollAnimauxShop.instance.isNext = true;
		else
			ScrollAnimauxShop.instance.isPrev = true;
		
		GameObject.Find("particlesSwitch").GetComponent<ParticleSystem>().Emit(50);
	}
}

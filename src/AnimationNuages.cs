/*
 * Holds two public flags that its three methods set; starting the animation also clears
 * isHalfPast.
 */
using UnityEngine;

public class AnimationNuages : MonoBehaviour {

	public bool isStartAnim;
	public bool isHalfPast;

	public void StartAnimTrue(){

		isStartAnim = true;
		isHalfPast = false;
	}

	public void StartAnimFalse(){

		isStartAnim = false;
	}

	public void HalfPast(){

		isHalfPast = true;
	}
    
}

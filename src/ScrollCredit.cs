/*
 * Moves this object down by VitesseScroll units per second every frame. The object is sent back to
 * PosDuRetour once its local y passes PosMax.
 */
using UnityEngine;
using System.Collections;

public class ScrollCredit : MonoBehaviour {
	public float VitesseScroll = 0.01f;
	public float PosMax = 6f;
	public float PosDuRetour = -8f;
	public bool isBackGroundCiel;

	void Start () {
		if(!isBackGroundCiel){
			StartCoroutine(GetHauteur());
		}
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.down * VitesseScroll * Time.deltaTime);
	}

	void FixedUpdate(){
		if(isBackGroundCiel){
			if(transform.localPosition.y >= PosMax){
				// The overshoot is kept: with PosMax 6, PosDuRetour -8 and y 6.5, MonPos is -0.5
				// and the new y is -7.5.
				float MonPos = PosMax - transform.localPosition.y;
				transform.localPosition = new Vector3(0,PosDuRetour - MonPos,-1);
			}
		}
	}
	
	/// <summary>
	/// The check repeats every 0.2 seconds by restarting itself, and the object lands exactly at
	/// PosDuRetour, with no overshoot kept.
	/// </summary>
	IEnumerator GetHauteur(){
		if(transform.localPosition.y > PosMax){
			transform.localPosition = new Vector3(0,PosDuRetour,-1);
		}
		yield return new WaitForSeconds(0.2f);
		StartCoroutine(GetHauteur());
	}
}

/*
 * Switches off the MultiAnim component on the same object at start and switches it back on
 * TimeDelay seconds later from a coroutine; the object must have a MultiAnim.
 */
using UnityEngine;
using System.Collections;

public class Delay : MonoBehaviour
{
	public float TimeDelay;
	
	private void Start()
	{
		gameObject.GetComponent<MultiAnim>().enabled = false;
		StartCoroutine(StartWithDelay(this.TimeDelay));
	}
	
	private IEnumerator StartWithDelay(float fDelay)
	{
		yield return new WaitForSeconds(fDelay);
		gameObject.GetComponent<MultiAnim>().enabled = true;
		yield break;
	}
}

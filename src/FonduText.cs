/*
 * Fades this object's GUIText in from transparent, keeping its own RGB colour, beginning two
 * seconds after Start.
 */
using UnityEngine;
using System.Collections;

public class FonduText : MonoBehaviour
{
	float timer;
	public bool isGrise;

	public float duree = 1.0f;


	void Start()
	{
		guiText.color = new Color (guiText.color.r,guiText.color.g,guiText.color.b,0);
		StartCoroutine (FctFondu ());
	}

	IEnumerator FctFondu() {
		yield return new WaitForSeconds (2);
		
		timer = 0.0f;
		
		while (guiText.color.a < 1.0f)
		{
			timer+= Time.deltaTime;
			guiText.color = new Color (guiText.color.r,guiText.color.g,guiText.color.b,timer);				
			// The step length scales with duree, and alpha grows by one frame's time per step.
			yield return new WaitForSeconds (duree/50);
		}
	}
}

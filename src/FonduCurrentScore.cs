/*
 * Fades this object's GUIText from transparent white to opaque white, starting two seconds after
 * Start.
 */
using UnityEngine;
using System.Collections;

public class FonduCurrentScore : MonoBehaviour
{
	float timer;
	GUIText ScorreAdd;

	public float duree = 1.0f;
	// Use this for initialization
	void Start()
	{
		ScorreAdd = gameObject.GetComponent<GUIText> ();
		ScorreAdd.enabled = true;
		ScorreAdd.color = new Color (1,1,1,0);
		StartCoroutine (FctFondu ());
	}

	IEnumerator FctFondu() {
		yield return new WaitForSeconds (2);


		timer = 0.0f;
		
		// Alpha equals the summed frame times, so the loop ends once they reach 1; each step waits
		// duree/50 seconds.
		while (ScorreAdd.color.a < 1.0f)
		{
			timer+= Time.deltaTime;
			ScorreAdd.color = new Color (1,1,1,timer );
			
			
			yield return new WaitForSeconds (duree/50);
		}
	}
}

/*
 * On mouse-up or an OnClick message, when the "BoutonSons" preference is nonzero, keeps this
 * button alive across scene loads, hides spriteButton once an "AnimationAP" object exists, and
 * schedules the button's destruction 0.2 seconds out.
 */
using UnityEngine;
using System.Collections;

public class BoutonPlay : MonoBehaviour {
	
	public SpriteRenderer spriteButton;

	void OnMouseUpAsButton()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so nothing happens until "BoutonSons" is
		// stored as nonzero.
		if (PlayerPrefs.GetInt("BoutonSons") != 0)
		{
			DontDestroyOnLoad (gameObject);
			StartCoroutine(UpdateButton());
		}

	}

	void OnClick()
	{
		if (PlayerPrefs.GetInt("BoutonSons") != 0)
		{
			DontDestroyOnLoad (gameObject);
			StartCoroutine(UpdateButton());
		}
		
	}
	
	IEnumerator UpdateButton()
	{
		if (GameObject.Find("AnimationAP"))
				spriteButton.enabled = false;
			
		Destroy (this.gameObject, 0.2f);
		yield return new WaitForSeconds (0.01f);
		// Restarts itself every 0.01 seconds so the "AnimationAP" check repeats; the loop ends
		// when the object is destroyed, since its coroutines stop with it.
		StartCoroutine(UpdateButton());
	}
}

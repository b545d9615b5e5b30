/*
 * Plays its clip on either click event from an AudioSource it adds itself, unless BoutonSons is 0.
 */
using UnityEngine;

public class BruitageBouton : MonoBehaviour {
	private AudioSource Bruitage;
	
	public AudioClip AudioClip;

	// Use this for initialization
	void Start ()
	{
		Bruitage = this.gameObject.AddComponent<AudioSource>();
		Bruitage.clip = AudioClip;
		
		// The sound plays only on clicks, never when the source wakes up.
		Bruitage.playOnAwake = false;
	}
	
	
	void OnClick()
	{
		if (PlayerPrefs.GetInt("BoutonSons") != 0)
			Bruitage.Play();
	}
	void OnMouseUpAsButton()
	{
		if (PlayerPrefs.GetInt("BoutonSons") != 0)
			Bruitage.Play();
	}
}

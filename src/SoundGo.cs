/*
 * Plays its AudioSource on start only in scenes whose name is "World" followed by more characters,
 * and only when the "BoutonSons" pref is nonzero.
 */
using UnityEngine;

public class SoundGo : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		if(Application.loadedLevelName.Length > 5 && Application.loadedLevelName.Substring(0,5) == "World" && PlayerPrefs.GetInt("BoutonSons") != 0)
				GetComponent<AudioSource>().Play();
	}
}

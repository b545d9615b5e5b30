/*
 * Keeps one shared instance whose AudioSource takes the ambiance clip named after the scene, with
 * "Warrior" appended in game in Warrior mode.
 */
using UnityEngine;

public class Ambiance : MonoBehaviour {
	
	public AudioClip[] AllAmbiance;
	
	public static Ambiance instance = null;
	
	// Use this for initialization
	void Start ()
	{
		instance = this;
		ChangeScene("Accueil");
	}
	public void ChangeScene(string _Name)
	{
		
		if(Music.instance && Music.instance.isInGame && PlayerPrefs.GetString("Mode") == "Warrior")
			_Name += "Warrior";
		
		foreach(AudioClip MyClip in AllAmbiance)
		{
			if(MyClip.name == _Name)
				this.GetComponent<AudioSource>().clip = MyClip;
		}
		
		
		// Plays only when BoutonSons is 1; if no clip name matches, the previous clip stays.
		if(PlayerPrefs.GetInt("BoutonSons") ==1)
		this.GetComponent<AudioSource>().Play();
		
	}	
}

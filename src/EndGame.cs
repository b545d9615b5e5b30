/*
 * Sends the player back to the "Accueil" scene when this object is clicked. OnMouseUpAsButton and
 * OnClick run the same steps: set the "FinWarrior" flag, load the scene, pass the scene name to
 * Ambiance, and resume paused global music.
 */
using UnityEngine;

public class EndGame : MonoBehaviour
{
	GameObject MusiqueGlobal;

	// Use this for initialization
	void Start()
	{

	}

	void OnMouseUpAsButton(){

		PlayerPrefs.SetInt ("FinWarrior", 1);
		Application.LoadLevel ("Accueil");
		if (Ambiance.instance != null) {
			Ambiance.instance.ChangeScene("Accueil");
		}

		MusiqueGlobal = GameObject.Find ("MusicGlobal");
		// This runs only in sound mode 2 when Music is paused; clearing pause with reboot set
		// makes Music's Update restart from the first track.
		if (PlayerPrefs.GetInt ("BoutonSons") == 2 && MusiqueGlobal != null && MusiqueGlobal.GetComponent<Music> ().pause) {
			MusiqueGlobal.GetComponent<Music> ().pause = false;
			MusiqueGlobal.GetComponent<Music> ().reboot = true;
		}
	}

	void OnClick(){
		
		PlayerPrefs.SetInt ("FinWarrior", 1);
		Application.LoadLevel ("Accueil");
		if (Ambiance.instance != null) {
			Ambiance.instance.ChangeScene("Accueil");
		}
		
		MusiqueGlobal = GameObject.Find ("MusicGlobal");
		if (PlayerPrefs.GetInt ("BoutonSons") == 2 && MusiqueGlobal != null && MusiqueGlobal.GetComponent<Music> ().pause) {
			MusiqueGlobal.GetComponent<Music> ().pause = false;
			MusiqueGlobal.GetComponent<Music> ().reboot = true;
		}
	}
}

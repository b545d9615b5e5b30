using UnityEngine;

/// <summary>
/// Toggles the pause flag on the persistent Music object when clicked; the mouse and OnClick
/// handlers behave the same.
/// </summary>
public class PauseMusic : MonoBehaviour {
	GameObject goPauseMusic;

	void Awake(){
		goPauseMusic = GameObject.Find ("MusicGlobal");
	}

	void OnMouseUpAsButton(){
		if(goPauseMusic.GetComponent<Music>().pause == true){
			// Setting reboot makes Music restart the menu tracks from track 1 when play resumes.
			goPauseMusic.GetComponent<Music>().reboot = true;
			goPauseMusic.GetComponent<Music>().pause = false;
		}else{
			goPauseMusic.GetComponent<Music>().pause = true;
		}
	
	}

	void OnClick(){
		if(goPauseMusic.GetComponent<Music>().pause == true){
			goPauseMusic.GetComponent<Music>().reboot = true;
			goPauseMusic.GetComponent<Music>().pause = false;
		}else{
			goPauseMusic.GetComponent<Music>().pause = true;
		}
	}
}

/*
 * Restarts the current level after ending the match: a click calls MenuScore's ActiveFinPartie,
 * waits, then passes a scene name to Ambiance and reloads the scene.
 */
using UnityEngine;
using System.Collections;

public class RestartLevelEndGame : MonoBehaviour
{
	bool bActiveRestart;

	void Start(){
		bActiveRestart = false;
	}

	void OnMouseUpAsButton(){
		if(!bActiveRestart){
			// The flag blocks repeated clicks; it is reset only by Start on the reloaded scene's
			// instance.
			bActiveRestart = true;
			GetComponent<BoxCollider> ().size = new Vector3(10,10,10);
			GetComponent<Zoom>().enabled = false;
			StartCoroutine (StartWithDelay());
		}

	}
	
	void OnClick(){
		if(!bActiveRestart){
			bActiveRestart = true;
			GetComponent<BoxCollider> ().size = new Vector3(10,10,10);
			GetComponent<Zoom>().enabled = false;
			StartCoroutine (StartWithDelay());
		}
		
	}

	IEnumerator StartWithDelay() {
		   MenuScore.instance.ActiveFinPartie();

		   if(!MenuScore.instance.bScoreFini){
				yield return new WaitForSeconds (2.5f);
			}else{
				yield return new WaitForSeconds (0.1f);
		   }


			if (Ambiance.instance != null) {
				// Warrior mode passes the scene name with "Warrior" appended, such as
				// "Level1Warrior", while the scene that loads stays the same.
				if(PlayerPrefs.GetString("Mode") == "Warrior"){
					Ambiance.instance.ChangeScene(Application.loadedLevelName + "Warrior");
				}else{
					Ambiance.instance.ChangeScene(Application.loadedLevelName);
				}
			}
			Application.LoadLevel (Application.loadedLevelName);
	}
}

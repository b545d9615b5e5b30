/*
 * Reloads the current scene on click, first passing that same scene name to Ambiance when an
 * Ambiance instance exists.
 */
using UnityEngine;



public class RestartLevel : MonoBehaviour
{

	void OnMouseUpAsButton(){
		if (Ambiance.instance != null) {
			Ambiance.instance.ChangeScene(Application.loadedLevelName);
		}
		Application.LoadLevel(Application.loadedLevelName);
	}

	void OnClick(){
		if (Ambiance.instance != null) {
			Ambiance.instance.ChangeScene(Application.loadedLevelName);
		}
		Application.LoadLevel(Application.loadedLevelName);
	}
}

/*
 * Fits the attached camera to a 5:3 view with bars top and bottom or left and right, and handles
 * the Home and Escape keys to quit or go back a scene.
 */
using UnityEngine;

public class AspectRatio : MonoBehaviour
{
	void Start ()
	{
		if(Application.loadedLevelName == "SceneChoixLevel")Time.timeScale = 1; // Utile dans le Cas ou on revient dans le menu de choix de niveau depuis un niveau bloqué
		float TargetAspect =  5.0f / 3.0f;
		float WindowAspect  =  (float)Screen.width / Screen.height;
		// Ratio of window aspect to target aspect; a 4:3 screen gives 1.333 / 1.667 = 0.8, so the
		// viewport takes 80% of the height with 10% bars above and below.
		float ScaleHeight = WindowAspect / TargetAspect;
		
		Camera MainCamera  = GetComponent<Camera>();
		if (ScaleHeight  < 1.0f){
			Rect Rectangle = MainCamera.rect;
			Rectangle.width = 1.0f;
			Rectangle.height = ScaleHeight;
			Rectangle.x = 0;
			Rectangle.y = (1.0f - ScaleHeight) / 2.0f;
			MainCamera.rect = Rectangle;
		}
		else{
			// Wider screens are narrowed instead: 16:9 gives about 1.067, so the width becomes
			// about 0.9375, with roughly 3.1% bars on each side.
			float ScaleWidth = 1.0f / ScaleHeight;
			Rect Rectangle = MainCamera.rect;
			Rectangle.width = ScaleWidth;
			Rectangle.height = 1.0f;
			Rectangle.x = (1.0f - ScaleWidth) / 2.0f;
			Rectangle.y = 0;
			MainCamera.rect = Rectangle;
		}
		Resources.UnloadUnusedAssets();
	}
	
	void Update()
	{
		if(Input.GetKey(KeyCode.Home))
		{
			Application.Quit();
		}
		
		// Escape quits when a BoutonSortie object exists. When a BoutonRetour object exists, it
		// supplies the target scene from its StartScene or StartSceneNGUI component, and the NGUI
		// one wins if both are present.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(GameObject.Find("BoutonSortie")){
				Application.Quit();
			}
			if(GameObject.Find("BoutonRetour")){
				string NomAffScene = string.Empty;
				if(GameObject.Find("BoutonRetour").GetComponent<StartScene>()) NomAffScene = GameObject.Find("BoutonRetour").GetComponent<StartScene>().NomScene;
				if(GameObject.Find("BoutonRetour").GetComponent<StartSceneNGUI>()) NomAffScene = GameObject.Find("BoutonRetour").GetComponent<StartSceneNGUI>().NomScene;
				// Ambiance is told first: SceneChoixDifficulty maps to Accueil, and
				// SceneChoixLevel passes the name with the saved Mode string appended.
				if(Ambiance.instance){
					if (NomAffScene == "SceneChoixDifficulty"){
						Ambiance.instance.ChangeScene("Accueil");
					} else if (NomAffScene == "SceneChoixLevel"){
						Ambiance.instance.ChangeScene(NomAffScene+PlayerPrefs.GetString("Mode"));
					}
				}
				// If neither component was found, the name stays empty and no scene is loaded.
				if(NomAffScene != string.Empty){
					Application.LoadLevel(NomAffScene);
				}
			}
		}
    }
}

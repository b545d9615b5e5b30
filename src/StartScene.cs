/*
 * Scene-loading button. On release it may reset the "MusicGlobal" music state and, when ChoixMode
 * is set, store its own name as the "Mode" pref. It then asks Ambiance to switch ambience and
 * loads NomScene. Ordinary buttons load at once through ChargeScene. A next-level button
 * (isNextButton) first waits for NextLevel.instance to supply a scene name, shows the "Chargement"
 * page and its "Go" sprite, and loads only once the left mouse button is down. While it waits, the
 * TransparentFX layer is removed from the main camera's culling mask, and it is added back just
 * before loading.
 */
using UnityEngine;
using System.Collections;

/* Ce script permet de charger une scène */
/* Il est appelé dans les boutons présents dans les menus de départ */

public class StartScene : MonoBehaviour 
{

	public string NomScene;
	
	public bool ChoixMode;

	Camera MainCamera;
	
	AsyncOperation Asyncro;
	
	public static StartScene instance;
	
	SpriteRenderer SpriteGo;
	GameObject Go;

	public bool isNextButton;

	void Awake()
	{
		instance = this;
		MainCamera = GameObject.Find("Main Camera").camera;
	}
	

	void OnMouseUpAsButton()
	{
		// Leaving from a zero time scale, or from this end-of-game button, puts the music in its
		// menu state. With BoutonSons at 2 the music is also unpaused.
		if(Time.timeScale == 0 || gameObject.name == "BoutonFindePartie_0")
				{
					Music musique = GameObject.Find("MusicGlobal").GetComponent<Music>();
		
							         musique.isInGame = false;
							         musique.reboot = true;
									if(PlayerPrefs.GetInt("BoutonSons") == 2)
							         musique.pause = false;
								
		}
		// The mode is stored before the Ambiance switch so that the SceneChoixLevel branch reads
		// the new value.
		if(ChoixMode)
			PlayerPrefs.SetString("Mode", gameObject.name);

		if(Ambiance.instance)
		{
			// A ChoixMode button named "Fun" with NomScene "SceneChoixLevel" asks for
			// "SceneChoixLevelFun". A "Classic" button skips this branch and reaches the same name
			// built from the stored mode, "SceneChoixLevelClassic".
			if(ChoixMode && gameObject.name != "Classic")
					Ambiance.instance.ChangeScene(NomScene + gameObject.name);
			else if(NomScene == "SceneChoixDifficulty")
					Ambiance.instance.ChangeScene("Accueil");
			else if(NomScene =="SceneChoixLevel")
					Ambiance.instance.ChangeScene(NomScene + PlayerPrefs.GetString("Mode"));

		}
		

		if(!isNextButton)
				StartCoroutine(ChargeScene());
		else
				StartCoroutine(ChargeSceneWithChargement());
	}
	
	IEnumerator ChargeScene()
	{
		// When the scene cannot be loaded, nothing is loaded and the coroutine only clears the
		// layer bit.
		if(Application.CanStreamedLevelBeLoaded(NomScene))
		{

		if(MainCamera)
			MainCamera.cullingMask |= 1 << LayerMask.NameToLayer("TransparentFX"); 

				Application.LoadLevel(NomScene);
		}

		if(MainCamera)
			MainCamera.cullingMask &= ~(1 << LayerMask.NameToLayer("TransparentFX")); 
			
			yield return null ;
		 	
		
	}


	IEnumerator ChargeSceneWithChargement()
	{
		// Polls once per frame until NextLevel publishes a non-empty scene name.
		NomScene = NextLevel.instance.NomScene;
		while(NomScene == string.Empty)
		{
			NomScene = NextLevel.instance.NomScene;
			yield return null;
		}
		StartCoroutine(SceneCharge());
	}

	IEnumerator SceneCharge()
	{
		

			if(GameObject.Find("Chargement"))
			{

			// The loading page key combines the scene name with the current mode.
			GameObject.Find("Chargement").GetComponent<PageChargement>().LoadPageChargement(NomScene+PlayerPrefs.GetString("Mode"));
			GameObject.Find("Chargement").GetComponent<SpriteRenderer>().enabled = true;
			Go = GameObject.Find("Go");
			SpriteGo = Go.GetComponent<SpriteRenderer>();
			SpriteGo.enabled = true;

			}

		if(MainCamera)
			MainCamera.cullingMask &= ~(1 << LayerMask.NameToLayer("TransparentFX"));
			
			bool bBoucle = true;
			// GetMouseButton is true while the button is held, so a press already down when the
			// loop starts ends it on the first frame.
			while(bBoucle)
			{

				if(Input.GetMouseButton(0))
					bBoucle = false;

				
				yield return null;	
				
			}
		
			if(MainCamera)
			MainCamera.cullingMask |= 1 << LayerMask.NameToLayer("TransparentFX"); 
			
		


			Application.LoadLevel(NomScene);
	}

	

}

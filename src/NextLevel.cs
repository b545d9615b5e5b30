/*
 * Moves the player from the current world scene to the next one when this object is clicked, and
 * from the last world back to the menus. Both input handlers switch on the loaded scene's name.
 * For worlds 1 to 7 they only ask Ambiance.instance to change scene and store the next world's
 * name in NomScene. World8Ciel loads a scene directly. ActiveButtonNext turns on the zoom and
 * button scripts, and Start publishes the component as a static instance.
 */
using UnityEngine;

public class NextLevel : MonoBehaviour
{
	public string NomScene = string.Empty;

	// script du zoom
	public Zoom ScriptZoom;

	// script du bouton
	public ActiveButton ScriptActiveButton;


	/// <summary>
	/// Set in Start, so it is null until this component has started; if several exist, the last one
	/// to start wins.
	/// </summary>
	public static NextLevel instance;

	// Use this for initialization
	void Start()
	{
		instance = this;
	}

	/*
	 * Active le bouton et affiche le zoom
	 */
	public void ActiveButtonNext()
	{
		ScriptZoom.enabled = true;
		ScriptActiveButton.enabled = true;
		ScriptActiveButton.Activate = true;

	}

	/// <summary>
	/// Unity calls this when the mouse is released over the same collider it was pressed on. It
	/// first disables every BoxCollider under this object's parent, this one included, so no
	/// sibling button can be pressed while the scene changes.
	/// </summary>
	void OnMouseUpAsButton ()
	{
		// desactive les boxs colliders des bouttons
		BoxCollider[] Boutons = gameObject.transform.parent.GetComponentsInChildren<BoxCollider> ();
		foreach (BoxCollider bouton in Boutons) {
			bouton.enabled = false;
		} 
				

		// In Warrior mode Ambiance gets the Warrior variant of the next scene, so World1Vache
		// leads to World2PlageWarrior, but NomScene always gets the plain name. Without
		// Ambiance.instance only NomScene changes. An unlisted scene matches no case, and the
		// colliders stay disabled.
		switch (Application.loadedLevelName) {
		case "World1Vache" :
				if (Ambiance.instance) {
					if (PlayerPrefs.GetString ("Mode") == "Warrior") {
						Ambiance.instance.ChangeScene ("World2PlageWarrior");
					} else {
						Ambiance.instance.ChangeScene ("World2Plage");
					}
				}
		    NomScene = "World2Plage";
			break;
			
		case "World2Plage" :
				if (Ambiance.instance) {
					if (PlayerPrefs.GetString ("Mode") == "Warrior") {
						Ambiance.instance.ChangeScene ("World3PoissonWarrior");
					} else {
						Ambiance.instance.ChangeScene ("World3Poisson");
					}
				}
			NomScene = "World3Poisson";

			break;
			
		case "World3Poisson" :
				if (Ambiance.instance) {
					if (PlayerPrefs.GetString ("Mode") == "Warrior") {
						Ambiance.instance.ChangeScene ("World4GlaceWarrior");
					} else {
						Ambiance.instance.ChangeScene ("World4Glace");
					}
				}
			NomScene = "World4Glace";

			break;

		case "World4Glace" :
				if (Ambiance.instance) {
					if (PlayerPrefs.GetString ("Mode") == "Warrior") {
						Ambiance.instance.ChangeScene ("World5FermeWarrior");
					} else {
						
						Ambiance.instance.ChangeScene ("World5Ferme");
					}
				}
			NomScene = "World5Ferme";

			break;
			
			
		case "World5Ferme" :
				if (Ambiance.instance) {
					if (PlayerPrefs.GetString ("Mode") == "Warrior") {
						Ambiance.instance.ChangeScene ("World6ForetWarrior");
					} else {
						Ambiance.instance.ChangeScene ("World6Foret");
					}
				}
			NomScene = "World6Foret";

			break;
			
			
		case "World6Foret":
				if (Ambiance.instance) {
					if (PlayerPrefs.GetString ("Mode") == "Warrior") {
						Ambiance.instance.ChangeScene ("World7JungleWarrior");
					} else {
						Ambiance.instance.ChangeScene ("World7Jungle");
					}
				}
			NomScene = "World7Jungle";

			break;
			
		case "World7Jungle" :
				if (Ambiance.instance) {
					if (PlayerPrefs.GetString ("Mode") == "Warrior") {
						Ambiance.instance.ChangeScene ("World8CielWarrior");
					} else {
						Ambiance.instance.ChangeScene ("World8Ciel");
					}
				}
			NomScene = "World8Ciel";

			break;
			
			
		case "World8Ciel":
				// The last world has no next world. Outside Warrior mode the difficulty-choice
				// scene loads; in Warrior mode FinWarrior is set to 1 and Accueil loads. In both
				// modes Ambiance is told to go to Accueil.
				if (PlayerPrefs.GetString ("Mode") != "Warrior") {


					Application.LoadLevel ("SceneChoixDifficulty");
					
				} else {
				PlayerPrefs.SetInt("FinWarrior", 1);
				Application.LoadLevel("Accueil");
				}
				if (Ambiance.instance) {
					Ambiance.instance.ChangeScene ("Accueil");
				}
				// Expects an object named MusicGlobal that carries a Music component.
				Music musique = GameObject.Find("MusicGlobal").GetComponent<Music>();
				musique.isInGame = false;
				musique.reboot = true;

				if(PlayerPrefs.GetInt("BoutonSons") == 2)
				{
					musique.pause = false;
				}
			break;
		}
		
	}

	/// <summary>
	/// Follows the same chain as OnMouseUpAsButton, but always uses the plain names whatever the
	/// Mode, leaves the colliders on and does not touch the music.
	/// </summary>
	void OnClick ()
	{
		switch (Application.loadedLevelName) {
		case "World1Vache" :
			if (Ambiance.instance) {
				Ambiance.instance.ChangeScene ("World2Plage");
			}
			NomScene = "World2Plage";

			break;
			
		case "World2Plage" :
			if (Ambiance.instance) {
				Ambiance.instance.ChangeScene ("World3Poisson");
			}
			NomScene = "World3Poisson";

			break;
			
		case "World3Poisson" :
			if (Ambiance.instance) {
				Ambiance.instance.ChangeScene ("World4Glace");
			}
			NomScene = "World4Glace";

			break;
			
		case "World4Glace" :
			if (Ambiance.instance) {
				Ambiance.instance.ChangeScene ("World5Ferme");
			}
			NomScene = "World5Ferme";

			break;
			
			
		case "World5Ferme" :
			if (Ambiance.instance) {
				Ambiance.instance.ChangeScene ("World6Foret");
			}
			NomScene = "World6Foret";

			break;
			
			
		case "World6Foret":
			if (Ambiance.instance) {
				Ambiance.instance.ChangeScene ("World7Jungle");
			}
			NomScene = "World7Jungle";

			break;
			
		case "World7Jungle" :
			if (Ambiance.instance) {
				Ambiance.instance.ChangeScene ("World8Ciel");
			}
			NomScene = "World8Ciel";

			break;
			
			
		case "World8Ciel":
			if (PlayerPrefs.GetString ("Mode") != "Warrior") {
				
				
				Application.LoadLevel ("SceneChoixDifficulty");
				
			} else {
				PlayerPrefs.SetInt("FinWarrior", 1);
				Application.LoadLevel("Accueil");
			}
			if (Ambiance.instance) {
				Ambiance.instance.ChangeScene ("Accueil");
			}
			break;
		}
	}
}

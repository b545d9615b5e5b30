/*
 * Fades in this sprite half a second after Start. It is drawn white when the saved score for the
 * current scene and mode reaches that mode's medal threshold, and grey otherwise.
 */
using UnityEngine;
using System.Collections;

public class FonduScore : MonoBehaviour
{
	float timer;
	SpriteRenderer sprite;
	public bool isGrise;

	string Mode;
	string NomScene;
	int iScoreTotal;
	int ValueMedailleBronzeClassic;
	int ValueMedailleArgentFun;
	int ValueMedailleArgentWarrior;
	public float duree = 1.0f;

	void Start()
	{
		Mode = PlayerPrefs.GetString("Mode");
		// The key joins "Score", the scene name and the mode, so a scene "Level1" in "Fun" reads
		// "ScoreLevel1Fun".
		iScoreTotal = PlayerPrefs.GetInt("Score"+Application.loadedLevelName + Mode);
		NomScene = Application.loadedLevelName;
		ValueMedailleBronzeClassic = PlayerPrefs.GetInt("ValueMedailleBronzeClassic");
		ValueMedailleArgentFun = PlayerPrefs.GetInt("ValueMedailleArgentFun");
		ValueMedailleArgentWarrior = PlayerPrefs.GetInt("ValueMedailleArgentWarrior");
		
		sprite = gameObject.GetComponent<SpriteRenderer> ();
		sprite.enabled = true;
		sprite.color = new Color (1,1,1,0);
		StartCoroutine (FctFondu ());
		
		// Classic compares against the bronze value, and Fun and every other mode against a silver
		// value; isGrise is only cleared here, so a failed check keeps its Inspector value.
		if(Mode == "Classic"){
			if(iScoreTotal >= ValueMedailleBronzeClassic){
				isGrise = false;
			}
		}else if(Mode == "Fun"){
			if(iScoreTotal >= ValueMedailleArgentFun){
				isGrise = false;
			}
		}else{ //Mode == Warrior
			if(iScoreTotal >= ValueMedailleArgentWarrior){
				isGrise = false;
			}
		}
	}

	IEnumerator FctFondu() {
		// This delay runs after Start has finished setting isGrise, so the colour chosen below
		// reflects it.
		yield return new WaitForSeconds (0.5f);

		timer = 0.0f;
		
		while (sprite.color.a < 1.0f)
		{
			timer+= Time.deltaTime;
			if(!isGrise){
				sprite.color = new Color (1,1,1,timer );
			}else{
				sprite.color = new Color (0.5f,0.5f,0.5f,timer );
			}
			
			yield return new WaitForSeconds (duree/50);
		}
	}
}

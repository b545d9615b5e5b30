/*
 * Runs the end-of-level score screen. It reads the round score from the ScoreCurrent text and the
 * stored combo, then counts the displayed total up every 0.03 seconds. As the total passes the
 * bronze, silver and gold thresholds of the current mode, it reveals each medal and pauses. A
 * non-zero combo is added in a second, blue-tinted count-up. SaveScore runs at the start and again
 * after counting; it records the best score and medal level, awards pieces, and marks a mode or
 * the whole game finished. ActiveFinPartie lets other code jump straight to the final result, and
 * bScoreFini is set once counting ends.
 */
using UnityEngine;
using System.Collections;

public class MenuScore : MonoBehaviour
{
	private GameObject Fond;
	private GameObject FonduFond;

	// Score de la partie
	// permet de recup le score
	private GameObject ScoreCurrent;

	// score total ( base sur le score de la partie + le combo )
	public GameObject ScoreTotal;

	// sprite du combo
	public SpriteRenderer SpriteCombo;


	/// <summary>
	/// Shown only when a WorldScoreGlobal save call returns true, from SaveScore's second call or
	/// from ActiveFinPartie.
	/// </summary>
	public GameObject HiScore;

	// score
	public int iScoreCombo;
	/// <summary>
	/// Value displayed by ScoreTotal: it climbs from 0 to iScoreCurrent, then on to iScoreCurrent +
	/// iScoreCombo when there is a combo.
	/// </summary>
	public int iScoreTotal;
	/// <summary>
	/// Total reached before the combo count-up, kept so the combo loop has a fixed target of
	/// iScoreTotalTemp + iScoreCombo.
	/// </summary>
	public int iScoreTotalTemp;
	public int iScoreCurrent;


	private int ValeurReel;

	// color utilise pour le combo
	private Color InitColor;
	/// <summary>
	/// Its blue component, 0.8156863, is above the 0.8 that the fade-in loop waits for, so the Lerp
	/// toward it can end that loop.
	/// </summary>
	private Color BlueColor;

	/*
	 * Medailles
	 */
	// objet qui contient les medailles
	public GameObject MedailleOr;
	public GameObject MedailleArgent;
	public GameObject MedailleBronze;
	// utilise pour empecher l'apparition multiple des medailles
	private bool bMedailleBronze;
	private bool bMedailleArgent; 
	private bool bMedailleOr; 

	// temps avant l'activation des medailles
	public float TempMedaille;

	// bouton
	public SpriteRenderer SpriteBoutonSuivant;
	public BoxCollider BoxBoutonSuivant;
	public Zoom ZoomBoutonSuivant;

	// bruitage
	public AudioSource SoundBoutonSuivant;

	/// <summary>
	/// Every entry gets Activate set at the very end; only the one named BoutonFindePartie_1 is
	/// activated early, before counting starts.
	/// </summary>
	public ActiveButton[] BoutonsMenuScore;

	/// <summary>
	/// AudioSource on this same object, restarted during each count-up step whenever it has stopped
	/// and sound is on.
	/// </summary>
	private AudioSource BruitageScore;
	public AudioSource BruitageMedaille;

	/*
	 * Deblocker score
	 */ 

	public GameObject GoUnlocked;

	// contient le temp du score avant les medailles 
	private float ScoreTempMedaille;

	// sound
	private bool bSound;

	/*
	 * Score pour les medailles
	 * classic
	 */
	private float ValueMedailleBronzeClassic;
	private float ValueMedailleArgentClassic;
	private float ValueMedailleOrClassic;

	/*
	 * Score pour les medailles
	 * Fun
	 */
	private float ValueMedailleBronzeFun;
	private float ValueMedailleArgentFun;
	private float ValueMedailleOrFun;

	/*
	 * Score pour les medailles
	 * Warrior
	 */
	private float ValueMedailleBronzeWarrior;
	private float ValueMedailleArgentWarrior;
	private float ValueMedailleOrWarrior;


	/// <summary>
	/// Time.fixedTime at the start of a colour fade; the seconds elapsed since then are the Lerp
	/// factor, so each fade takes at most about one second.
	/// </summary>
	private float timerTemp;

	public GameObject PrefabEndGame;

	// utilise pour recup le score des medailles
	// en fonction du mode
	private string Mode;

	/// <summary>
	/// Set in Awake, so other scripts reach the most recently awoken score menu through it.
	/// </summary>
	public static MenuScore instance;

	// deplacement de l'étoile
	private ParticleSystem Particles;

	// utilise pour supprimer le dernier boutton du jeu
	private bool bDeleteNextButton;

	/// <summary>
	/// Lets the high-score sound play at most once, though both SaveScore and ActiveFinPartie can
	/// show HiScore.
	/// </summary>
	private bool bDejaJoue;

	/// <summary>
	/// Stays false until the count-up and both saves are done in AddCurrentScore.
	/// </summary>
	public bool bScoreFini;

	public GameObject PrefabParticlesCagnotte;

	/// <summary>
	/// Makes ActiveFinPartie do its work only on the first call.
	/// </summary>
	private bool bDejaEndGame;

	/// <summary>
	/// Part of every per-level pref key, built as "Score" + scene + mode and "Medaille" + scene +
	/// mode.
	/// </summary>
	private string NomScene;


	void Awake ()
	{
		bDejaEndGame = false;

		bScoreFini = false;

		instance = this;

		bDeleteNextButton = false;


		// The score tick sound; the medal sound comes from the separate BruitageMedaille source.
		BruitageScore = GetComponent<AudioSource> ();

		/*
		 *  Medailles
		 */ 
		bMedailleBronze = false; 
		bMedailleArgent = false; 
		bMedailleOr = false; 

		// Medals and the high-score badge start hidden and are only switched on by the
		// ActiveMedaille overloads.
		MedailleOr.SetActive (false);
		MedailleArgent.SetActive (false);
		MedailleBronze.SetActive (false);

		HiScore.SetActive (false);



		// Remembered so both fades can Lerp between this starting colour and BlueColor.
		InitColor = ScoreTotal.guiText.color;
		BlueColor = new Color (0.48235294f, 0.8156863f, 1, 1);

		// Looked up by name and read in AddCurrentScore, so an object with that name and a guiText
		// must exist when Awake runs.
		ScoreCurrent = GameObject.Find ("ScoreCurrent");

		SpriteCombo.enabled = false;

		GoUnlocked.SetActive (false);
		Particles = GetComponent<ParticleSystem> ();

		bDejaJoue = false;
	
	}

	void Start ()
	{
		NomScene = Application.loadedLevelName;


		// GetInt gives 0 for a missing key, so sound stays off until the pref holds a non-zero
		// value.
		if (PlayerPrefs.GetInt ("BoutonSons") != 0) {
			bSound = true;
		} else {
			bSound = false;
		}

		/*
		 * Score pour les medailles
		 */
		ValueMedailleBronzeClassic = PlayerPrefs.GetInt ("ValueMedailleBronzeClassic");
		// Thresholds are stored as ints and kept as floats. A missing key reads as 0, which lets
		// any positive score pass that medal.
		ValueMedailleBronzeFun = PlayerPrefs.GetInt ("ValueMedailleBronzeFun");
		ValueMedailleBronzeWarrior = PlayerPrefs.GetInt ("ValueMedailleBronzeWarrior");

		ValueMedailleArgentClassic = PlayerPrefs.GetInt ("ValueMedailleArgentClassic");
		ValueMedailleArgentFun = PlayerPrefs.GetInt ("ValueMedailleArgentFun");
		ValueMedailleArgentWarrior = PlayerPrefs.GetInt ("ValueMedailleArgentWarrior");

		ValueMedailleOrClassic = PlayerPrefs.GetInt ("ValueMedailleOrClassic");
		ValueMedailleOrFun = PlayerPrefs.GetInt ("ValueMedailleOrFun");
		ValueMedailleOrWarrior = PlayerPrefs.GetInt ("ValueMedailleOrWarrior");



		/*
		 * Recup du mode de jeu
		 */ 

		
		
		Mode = PlayerPrefs.GetString ("Mode");


		// score combo depend du mode de jeu
		iScoreCombo = PlayerPrefs.GetInt ("ScoreCombo");

		// In Warrior mode on World8Ciel, the second end button is removed and the flag later stops
		// ActiveBoutonNext from being called.
		if ((Mode == "Warrior") && (NomScene == "World8Ciel"))
		{
			Destroy(GameObject.Find("BoutonFindePartie_2"));
			bDeleteNextButton = true;
		}

		// Counting runs as a coroutine so its WaitForSeconds pauses spread the animation over
		// frames.
		StartCoroutine (AddCurrentScore ());


	}



	/*
	 * Affiche le score en calculant le current score et le combo
	 */ 
	IEnumerator AddCurrentScore()
	{
		/*
		 * recup du score normal
		 */
		iScoreCurrent = int.Parse (ScoreCurrent.guiText.text);

		// The text must hold a plain integer; int.Parse throws otherwise and the coroutine stops.
		// The object is destroyed only after its value has been read.
		Destroy (ScoreCurrent);

		
		// The first save already includes the combo and passes true, so pieces are awarded here
		// once, but the HiScore badge is not shown yet.
		SaveScore (iScoreCurrent + iScoreCombo, true);



		yield return new WaitForSeconds (2.0f);

		// detruit les icones de pression de pause et les bordures
		GameObject[] Divers = GameObject.FindGameObjectsWithTag ("Finish");
		// Every object tagged "Finish" is removed two seconds after the menu appears.
		foreach (GameObject go in Divers) {
			Destroy (go);
		}


		/*
		 * affiche les boutons à l'exception du boutons suivant
		 */
		foreach (ActiveButton ab in BoutonsMenuScore)
		{
			// Only this button works during the count-up; ActiveAllBoutons enables the rest once
			// counting ends.
			if(ab.gameObject.name == "BoutonFindePartie_1")
			{
				ab.Activate = true;
			}
		}


		yield return new WaitForSeconds (1.0f);



		// If iScoreCurrent is 0 or negative the loop never runs, emission is never turned on, and
		// the medal checks are skipped.
		while (iScoreTotal < iScoreCurrent) {
			Particles.enableEmission = true;

			if ((BruitageScore.isPlaying == false) && (bSound == true)) {
				BruitageScore.Play ();
			}



			// Step size depends on the round score. For example 3000 gives 3000 / 60 = 50 per 0.03
			// s tick, so the count takes about 60 ticks; scores under 100 rise by 8 per tick.
			if (iScoreCurrent < 100) {
				iScoreTotal += 8;
			} else if ((iScoreCurrent > 100) && (iScoreCurrent < 500)) {
				iScoreTotal += 24;
			} else {
				iScoreTotal += (int)(iScoreCurrent / 60.0f);
			}


			// The last step can overshoot, so the total is clamped to land exactly on
			// iScoreCurrent.
			if (iScoreTotal > iScoreCurrent) {
				iScoreTotal = iScoreCurrent;
			}


			ScoreTotal.guiText.text = iScoreTotal.ToString ();


			// Each medal fires once, guarded by its flag. The threshold value is shown during the
			// TempMedaille pause; the next tick then overwrites it with the running total.
			if (Mode == "Classic") {

				if ((iScoreTotal > ValueMedailleBronzeClassic) && (bMedailleBronze == false)) {
					
					ScoreTotal.guiText.text = ValueMedailleBronzeClassic.ToString ();
					
					
					ActiveMedaille (MedailleBronze);
					bMedailleBronze = true;

					// Counting stops for TempMedaille seconds so each medal appears on its own.
					yield return new WaitForSeconds (TempMedaille);
					
				}

				if ((iScoreTotal > ValueMedailleArgentClassic) && (bMedailleArgent == false)) {
					
					ScoreTotal.guiText.text = ValueMedailleArgentClassic.ToString ();
					
					
					ActiveMedaille (MedailleArgent);
					bMedailleArgent = true;

					yield return new WaitForSeconds (TempMedaille);

				}
				if ((iScoreTotal > ValueMedailleOrClassic) && (bMedailleOr == false)) {
					
					ScoreTotal.guiText.text = ValueMedailleOrClassic.ToString ();
					
					
					ActiveMedaille (MedailleOr);
					bMedailleOr = true;


					yield return new WaitForSeconds (TempMedaille);
					
				}

			} else if (Mode == "Fun") {
				
				if ((iScoreTotal > ValueMedailleBronzeFun) && (bMedailleBronze == false)) {
					
					ScoreTotal.guiText.text = ValueMedailleBronzeFun.ToString ();
					
					
					ActiveMedaille (MedailleBronze);
					bMedailleBronze = true;

					yield return new WaitForSeconds (TempMedaille);
					
				}
				
				if ((iScoreTotal > ValueMedailleArgentFun) && (bMedailleArgent == false)) {
					
					ScoreTotal.guiText.text = ValueMedailleArgentFun.ToString ();
					
					
					ActiveMedaille (MedailleArgent);
					bMedailleArgent = true;

					yield return new WaitForSeconds (TempMedaille);
					
				}
				if ((iScoreTotal > ValueMedailleOrFun) && (bMedailleOr == false)) {
					
					ScoreTotal.guiText.text = ValueMedailleOrFun.ToString ();
					
					
					ActiveMedaille (MedailleOr);
					bMedailleOr = true;


					yield return new WaitForSeconds (TempMedaille);
					
				}

			} else {
				
				if ((iScoreTotal > ValueMedailleBronzeWarrior) && (bMedailleBronze == false)) {
					
					ScoreTotal.guiText.text = ValueMedailleBronzeWarrior.ToString ();
					
					
					ActiveMedaille (MedailleBronze);
					bMedailleBronze = true;

					yield return new WaitForSeconds (TempMedaille);
					
				}
				
				if ((iScoreTotal > ValueMedailleArgentWarrior) && (bMedailleArgent == false)) {
					
					ScoreTotal.guiText.text = ValueMedailleArgentWarrior.ToString ();
					
					
					ActiveMedaille (MedailleArgent);
					bMedailleArgent = true;

					yield return new WaitForSeconds (TempMedaille);
					
				}
				if ((iScoreTotal > ValueMedailleOrWarrior) && (bMedailleOr == false)) {
					
					ScoreTotal.guiText.text = ValueMedailleOrWarrior.ToString ();
					
					
					ActiveMedaille (MedailleOr);
					bMedailleOr = true;


					yield return new WaitForSeconds (TempMedaille);
					
				}
			}


			// About 33 ticks a second, unless a medal pause intervenes.
			yield return new WaitForSeconds (0.03f);
		}

		Particles.enableEmission = false;

		
		/*
		 * Effet de transition pour le combo
		 */ 
		if (iScoreCombo != 0) {

			// The combo phase first tints the total from InitColor toward BlueColor.
			timerTemp = Time.fixedTime;

			// Ends once the blue component passes 0.8, at most about a second after the fade
			// starts, since the Lerp factor is elapsed seconds.
			while (ScoreTotal.guiText.color.b < 0.8) {
			
				ScoreTotal.guiText.color = Color.Lerp (InitColor, BlueColor, Time.fixedTime - timerTemp);
				yield return new WaitForSeconds (0.03f);
			}

			yield return new WaitForSeconds (0.5f);
			
			ScoreTotal.guiText.color = BlueColor;

			// affiche le sprite combo
			SpriteCombo.enabled = true;
			
			
			
			
			
			
			
			// Saving the pre-combo total gives a target. For example, 3000 with a combo of 500
			// counts up to 3500.
			iScoreTotalTemp = iScoreTotal;
			while (iScoreTotal < iScoreTotalTemp + iScoreCombo) {
				Particles.enableEmission = true;
				if ((BruitageScore.isPlaying == false) && (bSound == true)) {
					BruitageScore.Play ();
				}


				
				// Step size still comes from iScoreCurrent, not the combo. With 3000 and a combo
				// of 500, each tick adds 50, so the combo takes 10 ticks.
				if (iScoreCurrent < 100) {
					iScoreTotal += 8;
				} else if ((iScoreCurrent > 100) && (iScoreCurrent < 500)) {
					iScoreTotal += 24;
				} else {
					iScoreTotal += (int)(iScoreCurrent / 60.0f);
				}
				
				
				
				
				
				
				// The clamp stops the combo count exactly on the summed total.
				if (iScoreTotal > iScoreTotalTemp + iScoreCombo) {
					iScoreTotal = iScoreTotalTemp + iScoreCombo;
				}
				
				ScoreTotal.guiText.text = iScoreTotal.ToString ();


				// The same medal checks repeat here, so a combo can push the total past a
				// threshold the round score alone did not reach.
				if (Mode == "Classic") {
					
					if ((iScoreTotal > ValueMedailleBronzeClassic) && (bMedailleBronze == false)) {
						
						ScoreTotal.guiText.text = ValueMedailleBronzeClassic.ToString ();
						
						
						ActiveMedaille (MedailleBronze);
						bMedailleBronze = true;


						yield return new WaitForSeconds (TempMedaille);
						
					}
					
					if ((iScoreTotal > ValueMedailleArgentClassic) && (bMedailleArgent == false)) {
						
						ScoreTotal.guiText.text = ValueMedailleArgentClassic.ToString ();
						
						
						ActiveMedaille (MedailleArgent);
						bMedailleArgent = true;


						yield return new WaitForSeconds (TempMedaille);
						
					}
					if ((iScoreTotal > ValueMedailleOrClassic) && (bMedailleOr == false)) {
						
						ScoreTotal.guiText.text = ValueMedailleOrClassic.ToString ();
						
						
						ActiveMedaille (MedailleOr);
						bMedailleOr = true;


						yield return new WaitForSeconds (TempMedaille);
						
					}
					
				} else if (Mode == "Fun") {
					
					if ((iScoreTotal > ValueMedailleBronzeFun) && (bMedailleBronze == false)) {
						
						ScoreTotal.guiText.text = ValueMedailleBronzeFun.ToString ();
						
						
						ActiveMedaille (MedailleBronze);
						bMedailleBronze = true;


						yield return new WaitForSeconds (TempMedaille);
						
					}
					
					if ((iScoreTotal > ValueMedailleArgentFun) && (bMedailleArgent == false)) {
						
						ScoreTotal.guiText.text = ValueMedailleArgentFun.ToString ();
						
						
						ActiveMedaille (MedailleArgent);
						bMedailleArgent = true;


						yield return new WaitForSeconds (TempMedaille);
						
					}
					if ((iScoreTotal > ValueMedailleOrFun) && (bMedailleOr == false)) {
						
						ScoreTotal.guiText.text = ValueMedailleOrFun.ToString ();
						
						
						ActiveMedaille (MedailleOr);
						bMedailleOr = true;


						yield return new WaitForSeconds (TempMedaille);
						
					}

				} else {
					
					if ((iScoreTotal > ValueMedailleBronzeWarrior) && (bMedailleBronze == false)) {
						
						ScoreTotal.guiText.text = ValueMedailleBronzeWarrior.ToString ();
						
						
						ActiveMedaille (MedailleBronze);
						bMedailleBronze = true;


						yield return new WaitForSeconds (TempMedaille);
						
					}
					
					if ((iScoreTotal > ValueMedailleArgentWarrior) && (bMedailleArgent == false)) {
						
						ScoreTotal.guiText.text = ValueMedailleArgentWarrior.ToString ();
						
						
						ActiveMedaille (MedailleArgent);
						bMedailleArgent = true;


						yield return new WaitForSeconds (TempMedaille);
						
					}
					if ((iScoreTotal > ValueMedailleOrWarrior) && (bMedailleOr == false)) {
						
						ScoreTotal.guiText.text = ValueMedailleOrWarrior.ToString ();
						
						
						ActiveMedaille (MedailleOr);
						bMedailleOr = true;

						yield return new WaitForSeconds (TempMedaille);
						
					}

					
					
				}
				
				
				yield return new WaitForSeconds (0.03f);
			}
			
			Particles.enableEmission = false;
			
			yield return new WaitForSeconds (1.0f);
			
			// delete le sprite combo
			SpriteCombo.enabled = false;
			
			
			// Second save with the final total. This call can show HiScore and spawn the
			// PrefabParticlesCagnotte effect, but adds no pieces.
			SaveScore (iScoreTotal, false);



			
			timerTemp = Time.fixedTime;
			
			// Fades the text back from blue to InitColor, again driven by elapsed fixed time.
			while (ScoreTotal.guiText.color.b > 0.2f) {
				
				ScoreTotal.guiText.color = Color.Lerp (BlueColor, InitColor, Time.fixedTime - timerTemp);
				yield return new WaitForSeconds (0.03f);
			}
			
			ScoreTotal.guiText.color = InitColor;
			
			// delete le combo
			PlayerPrefs.SetInt ("ScoreCombo", 0);
			
			
			
			
			
		} else {
			// Without a combo, the total equals the first saved value, so only the HiScore check
			// and particles can differ from the first call.
			SaveScore (iScoreTotal, false);
		}

		// Set before the buttons appear, so other code polling it sees the count as finished.
		bScoreFini = true;
		
		/*
		 * Affiche le bouton niveau suivant et les bons bouttons
		 */
		if (Mode == "Classic") {
			
			// Classic unlocks the next level on bronze, reached now or already stored as the best
			// score for this scene and mode.
			if ((iScoreTotal >= ValueMedailleBronzeClassic) || (PlayerPrefs.GetInt ("Score" + NomScene + Mode) >= ValueMedailleBronzeClassic)) {
				ActiveBoutonNext ();
			}
		} else if (Mode == "Fun") {
			
			// Fun and Warrior require the silver threshold instead.
			if ((iScoreTotal >= ValueMedailleArgentFun) || (PlayerPrefs.GetInt ("Score" + NomScene + Mode) >= ValueMedailleArgentFun)) {
				ActiveBoutonNext ();
			}

		} else {

			if(iScoreTotal >= ValueMedailleArgentWarrior || PlayerPrefs.GetInt("Score" + NomScene + Mode) >= ValueMedailleArgentWarrior)
			{		
				// Warrior on World8Ciel never enables the next button, because Start destroyed
				// that button.
				if(bDeleteNextButton == false)
				{
					ActiveBoutonNext ();
				}
			}
		}
		
		// Enables every menu button, including those skipped before the count-up.
		ActiveAllBoutons ();
		
		yield return null;
	}
	
	private void SaveScore (int _iScoreTotal, bool _bOnStart)
	{
		// The start call ignores the returned bool; only the later calls may reveal the HiScore
		// badge.
		if (_bOnStart) {
			WorldScoreGlobal.instance.SaveScore (_iScoreTotal, "Score" + NomScene + Mode);
		} else {
			if (WorldScoreGlobal.instance.SaveScore (_iScoreTotal, "Score" + NomScene + Mode)) {
				ActiveMedaille (HiScore, true);
			}
		}
		
		
		
		// The else-if ladder stores only the highest level reached: 3 for gold, 2 for silver, 1
		// for bronze, nothing below bronze.
		if (Mode == "Classic") {
			if (_iScoreTotal >= ValueMedailleOrClassic) {
				WorldScoreGlobal.instance.SaveScore (3, "Medaille" + NomScene + Mode);
			} else if (_iScoreTotal >= ValueMedailleArgentClassic) {
				WorldScoreGlobal.instance.SaveScore (2, "Medaille" + NomScene + Mode);
			} else if (_iScoreTotal >= ValueMedailleBronzeClassic) {
				WorldScoreGlobal.instance.SaveScore (1, "Medaille" + NomScene + Mode);
			}
		} else if (Mode == "Fun") {
			if (_iScoreTotal >= ValueMedailleOrFun) {
				WorldScoreGlobal.instance.SaveScore (3, "Medaille" + NomScene + Mode);
			} else if (_iScoreTotal >= ValueMedailleArgentFun) {
				WorldScoreGlobal.instance.SaveScore (2, "Medaille" + NomScene + Mode);
			} else if (_iScoreTotal >= ValueMedailleBronzeFun) {
				WorldScoreGlobal.instance.SaveScore (1, "Medaille" + NomScene + Mode);
			}
		} else {
			if (_iScoreTotal >= ValueMedailleOrWarrior) {
				WorldScoreGlobal.instance.SaveScore (3, "Medaille" + NomScene + Mode);
			} else if (_iScoreTotal >= ValueMedailleArgentWarrior) {
				WorldScoreGlobal.instance.SaveScore (2, "Medaille" + NomScene + Mode);
			} else if (_iScoreTotal >= ValueMedailleBronzeWarrior) {
				WorldScoreGlobal.instance.SaveScore (1, "Medaille" + NomScene + Mode);
			}
		}
		
		
		
		/*
		 * switch vers les prochains mondes
		 * si plus de monde ecran de fin
		 */
		if (PlayerPrefs.GetInt ("End" + Mode) == 0) {
			// Counts how many of the eight worlds hold at least a bronze in this mode. All eight
			// mark the mode finished, and this counting is skipped once that is done.
			int worlddebloquer = 0;
			if (PlayerPrefs.GetInt ("MedailleWorld1Vache" + Mode) >= 1) {
				worlddebloquer++;
			}
			if (PlayerPrefs.GetInt ("MedailleWorld2Plage" + Mode) >= 1) {
				worlddebloquer++;
			}
			if (PlayerPrefs.GetInt ("MedailleWorld3Poisson" + Mode) >= 1) {
				worlddebloquer++;
			}
			if (PlayerPrefs.GetInt ("MedailleWorld4Glace" + Mode) >= 1) {
				worlddebloquer++;
			}
			if (PlayerPrefs.GetInt ("MedailleWorld5Ferme" + Mode) >= 1) {
				worlddebloquer++;
			}
			if (PlayerPrefs.GetInt ("MedailleWorld6Foret" + Mode) >= 1) {
				worlddebloquer++;
			}
			if (PlayerPrefs.GetInt ("MedailleWorld7Jungle" + Mode) >= 1) {
				worlddebloquer++;
			}
			if (PlayerPrefs.GetInt ("MedailleWorld8Ciel" + Mode) >= 1) {
				worlddebloquer++;
			}
			

			if (worlddebloquer == 8) {
				PlayerPrefs.SetInt ("End" + Mode, 1);
			}
		}
		
		

		// When all three modes are finished for the first time, the end-game prefab is spawned and
		// this menu object is destroyed.
		if((PlayerPrefs.GetInt("EndClassic") == 1) && (PlayerPrefs.GetInt("EndFun") == 1) && (PlayerPrefs.GetInt("EndWarrior") == 1) && (PlayerPrefs.GetInt("EndGame") == 0))
		{
			PlayerPrefs.SetInt("EndGame", 1);
			Instantiate(PrefabEndGame);
			Destroy(this.gameObject);
		}


		/*
		 * enregistre le nombre de pieces
		 */
		// les pieces sont gagnees une fois, des l'affichage du menu
		if (_bOnStart)
			PlayerPrefs.SetInt ("Piece", PlayerPrefs.GetInt ("Piece") + (_iScoreTotal / 1000));

		// Pieces are added only in the start call, as whole thousands: 2500 gives 2 and 999 gives
		// 0. The particle effect appears in the later call when the total is at least 1000.
		if((PrefabParticlesCagnotte != null) && (_iScoreTotal / 1000) >= 1 && !_bOnStart)
		{
			Instantiate(PrefabParticlesCagnotte);
		}

		
		
	}

	private void ActiveBoutonNext ()
	{

		// Opaque white, an enabled collider and Zoom together make the next-level button visible
		// and clickable.
		SpriteBoutonSuivant.color = new Color (1, 1, 1, 1);
		BoxBoutonSuivant.enabled = true;
		ZoomBoutonSuivant.enabled = true;

		 //affiche le deblocage du mode warrior
		int score = iScoreCurrent + iScoreCombo;
		// Warrior mode is unlocked only once: on World8Ciel in Fun mode, with round score plus
		// combo at least the Fun silver threshold.
		if ((NomScene == "World8Ciel") && (Mode == "Fun") && (score >= ValueMedailleArgentFun) && (PlayerPrefs.GetInt ("UnlockedWarrior") == 0)) {
			PlayerPrefs.SetInt ("UnlockedWarrior", 1);
			GoUnlocked.SetActive (true);
		}

		
		// sound
		if (SoundBoutonSuivant && (bSound == true)) {
			SoundBoutonSuivant.Play ();
		}
		
		// Passes the activation on to the NextLevel singleton, which must exist in the scene.
		NextLevel.instance.ActiveButtonNext ();
	}

	private void ActiveAllBoutons ()
	{
		foreach (ActiveButton bouton in BoutonsMenuScore) {
			bouton.Activate = true;
		}
	}

	/// <summary>
	/// Plays the shared medal sound each time a medal appears, if sound is on.
	/// </summary>
	private void ActiveMedaille (GameObject Medaille)
	{
		Medaille.SetActive (true);
		if (bSound == true) {
			BruitageMedaille.Play ();
		}
		
		
	}

	/// <summary>
	/// Plays the object's own AudioSource instead, and only once per menu because of bDejaJoue.
	/// </summary>
	private void ActiveMedaille (GameObject Medaille, bool HighScore)
	{
		Medaille.SetActive (true);
		if ((bSound == true) && (bDejaJoue == false)) {


			Medaille.GetComponent<AudioSource>().Play();
			
			bDejaJoue = true;
		}
		
	}

	/// <summary>
	/// Lets other code skip the animation; after the first call, later calls do nothing.
	/// </summary>
	public void ActiveFinPartie ()
	{

		if (bDejaEndGame == false) {

			bDejaEndGame = true;
			
			SpriteCombo.enabled = false;
			
			
			// Jumps straight to the final total and saves it, showing HiScore if WorldScoreGlobal
			// reports a new best.
			iScoreTotal = iScoreCurrent + iScoreCombo;
			ScoreTotal.guiText.text = iScoreTotal.ToString ();
			
			
			if (WorldScoreGlobal.instance.SaveScore (iScoreTotal,"Score" + NomScene + Mode)) {
				ActiveMedaille (HiScore, true);
			}
			// Clears the stored combo and the local one, as the combo branch of AddCurrentScore
			// does at its end.
			PlayerPrefs.SetInt ("ScoreCombo", 0);
			iScoreCombo = 0;
			
			// Same thresholds as the count-up, but every medal now earned appears at once, with no
			// TempMedaille pauses.
			if (Mode == "Classic") {
				
				if ((iScoreTotal > ValueMedailleBronzeClassic) && (bMedailleBronze == false)) {
					
					
					ActiveMedaille (MedailleBronze);

					bMedailleBronze = true;
				}
				
				if ((iScoreTotal > ValueMedailleArgentClassic) && (bMedailleArgent == false)) {
					
					
					ActiveMedaille (MedailleArgent);

					bMedailleArgent = true;
				}
				if ((iScoreTotal > ValueMedailleOrClassic) && (bMedailleOr == false)) {
					
					
					ActiveMedaille (MedailleOr);

					bMedailleOr = true;
				}
				
			} else if (Mode == "Fun") {
				
				if ((iScoreTotal > ValueMedailleBronzeFun) && (bMedailleBronze == false)) {
					
					
					ActiveMedaille (MedailleBronze);
					
					bMedailleBronze = true;
				}
				
				if ((iScoreTotal > ValueMedailleArgentFun) && (bMedailleArgent == false)) {
					
					
					ActiveMedaille (MedailleArgent);
					
					bMedailleArgent = true;
				}
				if ((iScoreTotal > ValueMedailleOrFun) && (bMedailleOr == false)) {
					
					
					ActiveMedaille (MedailleOr);
					
					bMedailleOr = true;
				}
				
			} else {
				
				if ((iScoreTotal > ValueMedailleBronzeWarrior) && (bMedailleBronze == false)) {
					
					
					ActiveMedaille (MedailleBronze);
					
					bMedailleBronze = true;
				}
				
				if ((iScoreTotal > ValueMedailleArgentWarrior) && (bMedailleArgent == false)) {
					
					
					ActiveMedaille (MedailleArgent);
					
					bMedailleArgent = true;
				}
				if ((iScoreTotal > ValueMedailleOrWarrior) && (bMedailleOr == false)) {
					
					
					ActiveMedaille (MedailleOr);
					
					bMedailleOr = true;
				}
				
			}
			
			// detruit les icones de pression de pause et les bordures
			GameObject[] Divers = GameObject.FindGameObjectsWithTag ("Finish");
			foreach (GameObject go in Divers) {
				Destroy (go);
			}
		}
		
	}
}

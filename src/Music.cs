/*
 * Keeps one set of menu and in-game music alive across scene loads and chooses which track plays.
 * The first Music to wake claims the static instance, renames the three "Tidy up" objects and
 * itself with "Global", and marks them DontDestroyOnLoad; later scenes destroy their own copies.
 * Each frame, Update enables tracks from the isInGame, isInWarrior, pause and reboot flags, which
 * components such as PauseMusic and EndGame set.
 */
using UnityEngine;

public class Music : MonoBehaviour {
    GameObject music_1;
    GameObject music_2;
    GameObject music_3;
    public bool pause;
    public bool reboot;
    public bool isInGame;
    public static Music instance;
    AudioSource Zik1;
    AudioSource Zik2;
    AudioSource Zik3;

    public bool isInWarrior;
    /// <summary>
    /// Static, so it survives scene loads and tells later instances that the persistent set already
    /// exists.
    /// </summary>
    static bool dejaCharger = false;

    void Awake(){

     	// On first launch sound defaults to mode 2, and "Save" stops this from overriding the
     	// player's later choice.
     	if (PlayerPrefs.GetInt("Save") != 1) {//Aucune sauvergarde de son, on active 
			PlayerPrefs.SetInt ("BoutonSons", 2);
			PlayerPrefs.SetInt ("Save", 1);
		}
		
      	if(music_2){
      		music_2.GetComponent<AudioSource>().playOnAwake = false;
		}

		if(dejaCharger != true) instance = this;

		if(dejaCharger != true){
			music_1 = GameObject.Find ("Tidy up 1");
			music_2 = GameObject.Find ("Tidy up 2");
			music_3 = GameObject.Find ("Tidy up 3");
			// Renaming lets later scenes tell their fresh "Tidy up" objects, which are found by
			// the original names, apart from the kept ones.
			music_1.name = "Tidy up 1 Global";
			music_2.name = "Tidy up 2 Global";
			music_3.name = "Tidy up 3 Global";
			gameObject.name = "MusicGlobal";
			dejaCharger = true;
		}else{

			if(GameObject.Find ("Musics").activeInHierarchy){
				Destroy(GameObject.Find ("Musics"));
			}
			if(GameObject.Find ("Tidy up 1").activeInHierarchy){
				Destroy(GameObject.Find ("Tidy up 1"));
			}

			if(GameObject.Find ("Tidy up 2").activeInHierarchy){
				Destroy(GameObject.Find ("Tidy up 2"));
			}

			if(GameObject.Find ("Tidy up 3").activeInHierarchy){
				Destroy(GameObject.Find ("Tidy up 3"));
			}
		}
		DontDestroyOnLoad(gameObject);
		DontDestroyOnLoad(music_1);
		DontDestroyOnLoad(music_2);
		DontDestroyOnLoad(music_3);

		// BoutonSons selects the sound mode: 0 mutes everything and sets listener volume to 0, 1
		// plays ambiance only, and 2 plays music without ambiance.
		switch (PlayerPrefs.GetInt("BoutonSons")){
		case 0:
			GameObject[] Ambiances0 = GameObject.FindGameObjectsWithTag("Ambiance");
			foreach(GameObject g in Ambiances0){
				g.GetComponent<AudioSource>().enabled = false;
			}
			
			GameObject[] Musiques0 = GameObject.FindGameObjectsWithTag("Musique");
			foreach(GameObject g in Musiques0){
				g.GetComponent<AudioSource>().enabled = false;
			}
			AudioListener.volume = 0;
			break;
		case 1:
			GameObject[] Musiques1 = GameObject.FindGameObjectsWithTag("Musique");
			foreach(GameObject g in Musiques1){
				g.GetComponent<AudioSource>().enabled = false;
			}
			
			GameObject[] Ambiances1 = GameObject.FindGameObjectsWithTag("Ambiance");
			foreach(GameObject g in Ambiances1){
				g.GetComponent<AudioSource>().enabled = true;
				g.GetComponent<AudioSource>().Play();
			}
			AudioListener.volume = 1;
			break;
		case 2:
			GameObject[] Ambiances2 = GameObject.FindGameObjectsWithTag("Ambiance");
			foreach(GameObject g in Ambiances2){
				g.GetComponent<AudioSource>().enabled = false;
			}
			
			GameObject[] Musiques2 = GameObject.FindGameObjectsWithTag("Musique");
			foreach(GameObject g in Musiques2){
				if(g.GetComponent<AudioSource>().enabled == false){
					g.GetComponent<AudioSource>().enabled = true;
				}
				// Track 3 is the in-game music, so it stays off here until Update enables it.
				if(music_3)
					music_3.GetComponent<AudioSource>().enabled = false;
			}
			AudioListener.volume = 1;
			break;

		}

	}

	// Use this for initialization
	void Start () {
		Zik1 = music_1.GetComponent<AudioSource>();
		Zik2 = music_2.GetComponent<AudioSource>();
		Zik3 = music_3.GetComponent<AudioSource>();
		isInGame = false;
		isInWarrior = false;
	}
	
	// Update is called once per frame
	void Update () {

		if(!isInGame){
			Zik3.enabled = false;
			if(!pause){
				if(reboot){
					Zik1.enabled = true;
					Zik2.enabled = false;
					Zik3.enabled = false;
					reboot = false;
				}
				Zik2.loop = true;
				// Out of game, track 1 plays first; once it stops playing, looping track 2 takes
				// over in mode 2.
				if(PlayerPrefs.GetInt("BoutonSons") == 2 && Zik1.isPlaying == false){

					Zik2.playOnAwake = true;
					Zik2.enabled = true;
				}else{
					Zik2.enabled = false;
					Zik2.playOnAwake = false;
					Zik3.enabled = false;
				}
				
			}else{
				Zik1.enabled = false;
				Zik2.enabled = false;
				Zik3.enabled = false;
			}
		}else{
			if(!pause){
				Zik1.enabled = false;
				Zik2.enabled = false;
				
				if(PlayerPrefs.GetInt("BoutonSons") == 2){
					if(isInWarrior){
						// Warrior mode plays the in-game track 20 percent faster.
						Zik3.pitch = 1.2f;
					}else{
						Zik3.pitch = 1.0f;
					}
					Zik3.enabled = true;
				}
				
			}else{
				Zik1.enabled = false;
				Zik2.enabled = false;
				Zik3.enabled = false;
			}

		}



	}
}

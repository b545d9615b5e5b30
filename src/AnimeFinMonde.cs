// Pour détruire tous les animaux et indiquer que le monde est fini ou que le niveau est fini
using UnityEngine;
using System.Collections;

/// <summary>
/// Runs the end of a level: it stops spawning, makes animals explode or turns pen animals into
/// score popups, depending on which flags are set before the first Start, then plays the finish
/// sound and banner, shows the score menu and deactivates itself.
/// </summary>
public class AnimeFinMonde : MonoBehaviour
{

    // transform destination Horiz et Vertic des pieces autour de l'enclos
    Transform cibleH1, cibleV1;

    // Pour afficher le score actuel
    public GameObject goCurrentScore;
    public int points = 10;

    // pour les events
    public int totalScoreLevel;   // score à afficher dans les menus
    public int CurrentScoreLevel;   // score à afficher dans les menus

    //pour afficher le score levelEnd
    public GameObject PrefabMenuScore;

    // Pour désactiver
    private GameObject SpawnManager;

    //define how long to wait in seconds before trying to pick the bonus
    public float TimerAvantScore = 1.0f;

    // Pour détruire dans enclos
    private GameObject[] goDS;
    private GameObject[] goGS;
    private GameObject[] ObjectADetruireDansEnclos;
    private GameObject[] ObjectADetruireHorsEnclos;

    public bool FlagPositionneDepartAnimalDroit = false;
    public bool FlagPositionneDepartAnimalGauche = false;
    public bool flagDetruitEnclosGauche = false;
    public bool flagDetruitEnclosDroit = false;
    public bool flagstop = false;
    /// <summary>
    /// Holds the Animator of the animal last handled by a destroy method. It is overwritten for
    /// each animal and only used to fire that animal's Explose trigger.
    /// </summary>
    Animator Anim;
    public bool flagExploseHorsEnclos = false;
    public bool flagExplose = false;
    ControlAnimal ControlAnimalScript;
    int NbrAnimauxDroitSortie = 0;
    int NbrAnimauxGaucheSortie = 0;
    public bool flagFail = false;

    //desired pause between popups
    public float DelaiScore = 0.5f;   // delai entre le démarrage de chacun des bonus
    GameObject AnimeNuages;

    public GameObject PrefabParticlesDisparition;
    //desired pause between score
    public float DelaiAttente = 2.0f;  // temps pour la pause des bonus
    //time to wait before rolling out the animals
    public float TempAvantRepartir = 3.0f; // temps avant la repartition des animaux
    //time to wait before juste se barrer
    public float TempAvantRetourJeu = 0.2f;

    private float timerTranslateScore;
    private Vector3 desiredPosition;

    //instance of itself to be called by other scripts
    public static AnimeFinMonde instance;

    /// <summary>
    /// While this is true, StopMove leaves the sprite of every frozen animal visible. It must be
    /// false for the sprite-hiding branch to run.
    /// </summary>
    bool isEnChemin = true; // Si au démarrage, des animaux sont sur leur droite
    
	private OscilleVertical EnclosDroit;
	private OscilleVertical EnclosGauche;

    private GameObject Finished;
    
    /// <summary>
    /// Resets the two run-once guards, caches the HUD score and Finish objects, and publishes this
    /// component as the static instance, so the last one to wake replaces any earlier one.
    /// </summary>
    void Awake()
    {
        bDejaCompte = false;
        bTestFinish = false;
        goCurrentScore = GameObject.Find("HUD/ScoreCurrent");
        Finished = GameObject.Find("Finish");

        instance = this;
    }

    // Use this for initialization
    public void Start()
    {
        // The spawner is looked up on every call, including repeat calls made by
        // ControlAnimal.Explose, before the guard is tested.
        SpawnManager = GameObject.Find("SpawnManager");

        // Start is public because ControlAnimal.Explose enables this component and calls it
        // directly after setting flags. Unity also calls Start itself once the component is first
        // enabled. The guard makes only the first call do any work, so flags set after that first
        // call are ignored.
        if (!bTestFinish)
        {
            // Cancels any Depart that is already running on this component before a new one may be
            // started below.
            StopAllCoroutines();

            AnimeNuages = GameObject.Find("Nuages");

            // Desactive le bouton pause
            (GameObject.Find("BoutonPause").GetComponent<BoxCollider>()).enabled = false;

            // Only in this scene is the cloud animation frozen, by setting its Animator speed to
            // zero. AnimeNuages is dereferenced only here.
            if (Application.loadedLevelName == "World8Ciel")
            {
                AnimeNuages.GetComponent<Animator>().speed = 0;
            }

            // Each of the three destroy cases stops spawning and makes roaming animals explode.
            // The pen cases also blow up that pen and mark only the other pen for scoring.
            // Example: flagDetruitEnclosGauche alone sets only FlagPositionneDepartAnimalDroit, so
            // Depart later scores the EnclosDroit animals.
            if (flagExploseHorsEnclos)
            {
                StopSpawn();
                DetruitHorsEnclos();
                FlagPositionneDepartAnimalDroit = true;
                FlagPositionneDepartAnimalGauche = true;
            }
            if (flagDetruitEnclosGauche)
            {
                StopSpawn();
                DetruitHorsEnclos();
                DetruitEnclosGauche();
                FlagPositionneDepartAnimalDroit = true;
            }
            if (flagDetruitEnclosDroit)
            {
                StopSpawn();
                DetruitHorsEnclos();
                DetruitEnclosDroit();
                FlagPositionneDepartAnimalGauche = true;
            }

            // Depart runs when at least one pen is marked. With only flagstop set, nothing is
            // scored and EndGame is not reached from here.
            if (FlagPositionneDepartAnimalGauche || FlagPositionneDepartAnimalDroit)
            {
                if (!bTestFinish)
                {
                    StartCoroutine(Depart());
                }

            }

            // Freezes spawning and animal movement without starting the end sequence.
            // ControlAnimal also reads flagstop to push back its blink and explosion timers while
            // it stays set.
            if (flagstop)
            {
                StopSpawn();
                StopMove();
            }

            // Marks the first Start as done, so later calls from Unity or from ControlAnimal stop
            // right after the SpawnManager lookup.
            bTestFinish = true;
        }
    }

    // stop les spawns
    void StopSpawn()
    {
        // Cancels the repeating Spawn invocation and disables the spawner. Every object tagged
        // Events is then destroyed, so no pending event stays in the scene.
        SpawnManager script = SpawnManager.GetComponent<SpawnManager>();
        script.CancelInvoke("Spawn");
        script.enabled = false;

        GameObject[] ItemADesactiver = GameObject.FindGameObjectsWithTag("Events");
        if (ItemADesactiver != null)
        {
            foreach (GameObject go in ItemADesactiver)
            {
                if (go != null)
                {
                    Destroy(go);
                }
            }
        }
    }

    // stoppe les mouvements des animaux
    public void StopMove()
    {
        // Roaming animals are stopped and can no longer be picked. A sprite is hidden only when
        // the animal is not exploding, flagExplose is false and isEnChemin is false.
        GameObject[] AnimauxHorsEnclos = GameObject.FindGameObjectsWithTag("HorsEnclos");
        if (AnimauxHorsEnclos != null)
        {
            foreach (GameObject ani in AnimauxHorsEnclos)
            {
                if (ani != null)
                {
                    ControlAnimal AnimationAnimaux = ani.GetComponent<ControlAnimal>();
                    AnimationAnimaux.IsMoving = false;
                    AnimationAnimaux.CanPick = false;
                    if (AnimationAnimaux.state != ControlAnimal.MovementState.Explose && flagExplose == false &&
                        isEnChemin == false)
                    {
                        ani.GetComponent<SpriteRenderer>().enabled = false;
                    }
                }
            }
        }
        // Change de nom car vient juste d'apparaitre
        if (FlagPositionneDepartAnimalGauche)
        {
            // The left start flag freezes the animals tagged EnclosDroit, and the right flag below
            // freezes EnclosGauche, using the same sprite rule as the roaming animals.
            GameObject[] AnimauxEnclosDroit = GameObject.FindGameObjectsWithTag("EnclosDroit");
            if (AnimauxEnclosDroit != null)
            {
                foreach (GameObject ani in AnimauxEnclosDroit)
                {
                    if (ani != null)
                    {
                        ControlAnimal AnimationAnimaux = ani.GetComponent<ControlAnimal>();
                        AnimationAnimaux.IsMoving = false;
                        AnimationAnimaux.CanPick = false;
                        if (AnimationAnimaux.state != ControlAnimal.MovementState.Explose && flagExplose == false &&
                            isEnChemin == false)
                        {
                            ani.GetComponent<SpriteRenderer>().enabled = false;
                        }
                    }
                }
            }
        }
        // Change de nom car vient juste d'apparaitre
        if (FlagPositionneDepartAnimalDroit)
        {
            GameObject[] AnimauxEnclosGauche = GameObject.FindGameObjectsWithTag("EnclosGauche");
            if (AnimauxEnclosGauche != null)
            {
                foreach (GameObject ani in AnimauxEnclosGauche)
                {
                    if (ani != null)
                    {
                        ControlAnimal AnimationAnimaux = ani.GetComponent<ControlAnimal>();
                        AnimationAnimaux.IsMoving = false;
                        AnimationAnimaux.CanPick = false;
                        if (AnimationAnimaux.state != ControlAnimal.MovementState.Explose && flagExplose == false &&
                            isEnChemin == false)
                        {
                            ani.GetComponent<SpriteRenderer>().enabled = false;
                        }
                    }
                }
            }
        }
    }

    // démarrage des animaux (si animaux sur leur enclos)
    IEnumerator Depart()
    {
        // bDejaCompte keeps the pen scoring from running a second time, because Depart can be
        // restarted.
        if (bDejaCompte == false)
        {
            if (FlagPositionneDepartAnimalGauche)
            {
                // Each animal in a marked pen is replaced by a vanish particle and its own
                // PrefabScoreAnimalPlusDix popup, both placed at its position, then destroyed at
                // once.
                goGS = GameObject.FindGameObjectsWithTag("EnclosGauche");

				foreach(GameObject Animal in goGS) 
				{
					Instantiate(PrefabParticlesDisparition, Animal.transform.position, Quaternion.identity);

					Instantiate(Animal.GetComponent<ControlAnimal>().PrefabScoreAnimalPlusDix, Animal.transform.position, Quaternion.identity);

					Destroy(Animal);
				}
			}
            if (FlagPositionneDepartAnimalDroit)
            {
                goDS = GameObject.FindGameObjectsWithTag("EnclosDroit");

                foreach (GameObject Animal in goDS)
				{
					Instantiate(PrefabParticlesDisparition, Animal.transform.position, Quaternion.identity);
					Instantiate(Animal.GetComponent<ControlAnimal>().PrefabScoreAnimalPlusDix, Animal.transform.position, Quaternion.identity);

					Destroy(Animal);
				}
			}
            bDejaCompte = true;
        }
        
        // The BoutonSons setting picks the sound: 0 skips the finish sound, 1 plays it and
        // disables the global music source, and 2 plays it, pauses the music through Music and, a
        // second later, plays MusiqueFin.
        if (Finished && Finished.GetComponent<AudioSource>())
        {
            if (PlayerPrefs.GetInt("BoutonSons") != 0)
            {

                Finished.GetComponent<AudioSource>().Play();

                if (PlayerPrefs.GetInt("BoutonSons") == 1) {

                    GameObject.Find("MusicGlobal").GetComponent<AudioSource>().enabled = false;

                }

                if (PlayerPrefs.GetInt("BoutonSons") == 2) {

                    GameObject.Find("MusicGlobal").GetComponent<Music>().pause = true;

                }
                        
                    }
            
        }
        yield return new WaitForSeconds(1.0f);
        // After a one-second wait, the Finish banner's sprite and Animator are turned on, and the
        // banner is destroyed 1.6 seconds later.
        if(Finished != null)
        { if (GameObject.Find("MusiqueFin") && PlayerPrefs.GetInt("BoutonSons") == 2)
            {
                GameObject.Find("MusiqueFin").GetComponent<AudioSource>().Play();
            }
        Finished.GetComponent<SpriteRenderer>().enabled = true;
			if(Finished.GetComponent<Animator>())
			Finished.GetComponent<Animator>().enabled = true;
		Destroy(Finished,1.6f);
		}
        // Detruire pièges et cadeaux
		
		GameObject[] ItemADesactiver3 = GameObject.FindGameObjectsWithTag("CadeauxPieges");
		// Traps, gifts and Events objects are destroyed before the final wait.
		foreach (GameObject go in ItemADesactiver3) {
			Destroy (go);
		}
		
        GameObject[] ItemADesactiver2 = GameObject.FindGameObjectsWithTag("Events");
        foreach(GameObject go in ItemADesactiver2)
        {
            Destroy(go);
        }
        
        // With both waits, EndGame runs about two seconds after Depart begins.
        yield return new WaitForSeconds(1.0f);
        EndGame();
    }


    /// <summary>
    /// Each left-pen animal is frozen, set to the Explose state and trigger, drawn on DessusEnclos
    /// at order -1, and has its collider disabled. It is destroyed after two seconds, and
    /// flagAdetruire also stops ControlAnimal.Update from moving it.
    /// </summary>
    void DetruitEnclosGauche()
    {
        ObjectADetruireDansEnclos = GameObject.FindGameObjectsWithTag("EnclosGauche");
        if (ObjectADetruireDansEnclos != null)
        {
            foreach (GameObject ani in ObjectADetruireDansEnclos)
            {
                if (ani != null)
                {
                    // Unparenting keeps the world position, but the animal no longer follows its
                    // parent for the rest of its two-second life.
                    ani.transform.parent = null;
                    ControlAnimal AnimationAnimaux = ani.GetComponent<ControlAnimal>();
                    if (AnimationAnimaux)
                    {
                        AnimationAnimaux.IsMoving = false;
                        AnimationAnimaux.CanPick = false;
                        AnimationAnimaux.state = ControlAnimal.MovementState.Explose;
                        ani.renderer.sortingLayerName = "DessusEnclos";
                        ani.renderer.sortingOrder = -1;
                        ani.GetComponent<SphereCollider>().enabled = false;
                        Anim = ani.GetComponent<Animator>();
                        Anim.SetTrigger("Explose");
                        AnimationAnimaux.flagAdetruire = true;
                        Destroy(ani, 2.0f);
                        // The new x and y scale is a random value between the current x scale and
                        // 0.2 above it. Example: an animal at 1.0 ends up between 1.0 and 1.2.
                        float size = Random.Range(ani.transform.localScale.x, ani.transform.localScale.x + 0.2f);
                        ani.transform.localScale = new Vector3(size, size, 1);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same steps as DetruitEnclosGauche, applied to objects tagged EnclosDroit.
    /// </summary>
    void DetruitEnclosDroit()
    {
        ObjectADetruireDansEnclos = GameObject.FindGameObjectsWithTag("EnclosDroit");
        if (ObjectADetruireDansEnclos != null)
        {
            foreach (GameObject ani in ObjectADetruireDansEnclos)
            {
                if (ani != null)
                {
                    ani.transform.parent = null;
                    ControlAnimal AnimationAnimaux = ani.GetComponent<ControlAnimal>();
                    if (AnimationAnimaux)
                    {
                        AnimationAnimaux.IsMoving = false;
                        AnimationAnimaux.CanPick = false;
                        AnimationAnimaux.state = ControlAnimal.MovementState.Explose;
                        ani.renderer.sortingLayerName = "DessusEnclos";
                        ani.renderer.sortingOrder = -1;
                        ani.GetComponent<SphereCollider>().enabled = false;
                        Anim = ani.GetComponent<Animator>();
                        Anim.SetTrigger("Explose");
                        AnimationAnimaux.flagAdetruire = true;
                        Destroy(ani, 2.0f);
                        float size = Random.Range(ani.transform.localScale.x, ani.transform.localScale.x + 0.2f);
                        ani.transform.localScale = new Vector3(size, size, 1);
                    }
                }
            }
        }
    }
    // Detruit animaux qui passent a l'ecran
    void DetruitHorsEnclos()
    {
        ObjectADetruireHorsEnclos = GameObject.FindGameObjectsWithTag("HorsEnclos");
        if (ObjectADetruireHorsEnclos != null)
        {
            foreach (GameObject ani in ObjectADetruireHorsEnclos)
            {
                if (ani != null)
                {
                    ani.transform.parent = null;
                    ControlAnimal AnimationAnimaux = ani.GetComponent<ControlAnimal>();
                    // The ControlAnimal and Animator are re-enabled before the trigger is set, so
                    // animals whose components were switched off still play the explosion.
                    AnimationAnimaux.enabled = true;
                    ani.GetComponent<Animator>().enabled = true;
                    if (AnimationAnimaux)
                    {
                        AnimationAnimaux.IsMoving = false;
                        AnimationAnimaux.CanPick = false;
                        AnimationAnimaux.state = ControlAnimal.MovementState.Explose;
                        Anim = ani.GetComponent<Animator>();
                        Anim.SetTrigger("Explose");
                        ani.renderer.sortingLayerName = "DessusEnclos";
                        ani.renderer.sortingOrder = -1;
                        ani.GetComponent<SphereCollider>().enabled = false;
                        AnimationAnimaux.flagAdetruire = true;
                        Destroy(ani, 2.0f);

                        // On enleve le scale si animal doit etre detruit et est picked
                        if (AnimationAnimaux.Picked)
                        {
                            // Halving the scale first makes the random enlargement start from half
                            // the current size. Example: a picked animal at 2.0 drops to 1.0 and
                            // ends up between 1.0 and 1.2.
                            ani.transform.localScale = (ani.transform.localScale / 2.0f);
                            AnimationAnimaux.Picked = false;
                        }

                        float size = Random.Range(ani.transform.localScale.x, ani.transform.localScale.x + 0.2f);
                        ani.transform.localScale = new Vector3(size, size, 1);
                    }
                }
            }
        }
    }

    // fin du jeu
    void EndGame()
    {
        // Marks the music as out of game and paused, spawns the score menu and destroys objects
        // tagged ADesactiver. Deactivating this object last also stops any coroutine still running
        // on it.
        Music.instance.isInGame = false;
        Music.instance.pause = true;

        Instantiate(PrefabMenuScore);
        // On enleve le pause
        GameObject[] ItemADesactiver = GameObject.FindGameObjectsWithTag("ADesactiver");
        foreach (GameObject go in ItemADesactiver)
        {
            Destroy(go);
        }

        gameObject.SetActive(false);
    }

    bool bDejaCompte;
    bool bTestFinish;
}

// Vitesse des animaux
using UnityEngine;
using System.Collections;

/// <summary>
/// Moves an animal along its local down axis and turns it to a random angle when it hits walls or
/// pen walls. If it stays outside both pens and is not held, it blinks after a delay and later sets
/// off the level-ending explosion through AnimeFinMonde.
/// </summary>
public class ControlAnimal : MonoBehaviour
{
    //transform
    Transform myTransform;

    // Pour aller a gauche ou a droite
    Transform SpawnDroitPos, SpawnGauchePos;

    // For movement
    public float Speed;
    public bool IsMoving;

    // Pour voir si l'animal est pick
    public bool Picked = false;

    public bool DansEnclosDroit;
    public bool DansEnclosGauche;

    // Pour pouvoir rentrer dans le box
    public bool DansBoxHaut;
    public bool DansBoxBas;

    // Destination correspond Droit ou Gauche ou Haut ou Bas
    public string EnclosDestination;

    /// <summary>
    /// Delays in seconds, measured from TempsCumul. TempsCumul is the fixedTime recorded in Start
    /// plus any time spent while flagstop was set.
    /// </summary>
    public float TimeDepartClignotement;
    public float DureeClignotement;

    public float TimeDepartExplosion;

    public bool StartClignote;
    public bool StartExplose;

    /// <summary>
    /// Set by AnimeFinMonde when the animal explodes. It stops the translation in Update.
    /// </summary>
    public bool flagAdetruire = false;

    // pour ranger tous les animaux dans leur couleur
    public bool isRanger = false;

    public bool CanPick = true;
    Animator Anim;
    public enum MovementState
    {
        Idle,
        Move,
        Clignote,
        Explose
    }

    public MovementState state;

    /// <summary>
    /// Set once this animal has started the explosion, so GereExplosion and GereClignotement no
    /// longer run for it.
    /// </summary>
    public bool flagFinNiveau = false;
    GameObject ManagerAnimation;

    float DebitLancement;

    AnimeFinMonde EndRound;

    /// <summary>
    /// Base time for both delays. It starts at Start's fixedTime and grows by deltaTime on each
    /// frame that AnimeFinMonde.flagstop is set, so time spent frozen does not count.
    /// </summary>
    float TempsCumul;

    /// <summary>
    /// Shared by every animal and stepped by 10 degrees per animal spawned in a box, so each new
    /// animal leaves at a different angle. Four bottom animals without bEnclosInv get 10, 20, 30,
    /// then 0. The values stay between -30 and 30.
    /// </summary>
    static int AngleDeltaHaut = 0;
    static int AngleDeltaBas = 0;

    public bool bEnclosInv;

    public GameObject PrefabScoreAnimalPlusDix; 
    public GameObject PrefabScoreAnimalMoinDix; 
    public GameObject PrefabGlacon;
    public GameObject PrefabFeuille;
    public GameObject PrefabSable;
    public GameObject PrefabDisparitionMalade;
    public bool isGeler = false;

    public bool isFalling = false;




    void Awake()
    {
        myTransform = transform;
        DansEnclosGauche = false;
        DansEnclosDroit = false;
        Anim = GetComponent<Animator>();
        state = MovementState.Move;
        ManagerAnimation = GameObject.Find("ManagerAnimation");
        if (ManagerAnimation)
        {
            EndRound = ManagerAnimation.GetComponent<AnimeFinMonde>();
        }

        // Both spawn markers must exist in the scene, because their z rotations are the base
        // angles used in Start.
        SpawnDroitPos = GameObject.Find("SpawnDroit").transform;
        SpawnGauchePos = GameObject.Find("SpawnGauche").transform;
    }

    void Start()
    {
        // In the bottom box, the angle starts from SpawnGauche's z rotation plus the offset, or
        // from 210 degrees when bEnclosInv is set. The top box always starts from SpawnDroit's
        // rotation, and only the direction of the offset step changes.
        if (DansBoxBas == true)
        {
            if (bEnclosInv == false)
            {
                AngleDeltaBas += 10;
                if (AngleDeltaBas >= 40)
                    AngleDeltaBas -= 40;
            }
            else
            {
                AngleDeltaBas -= 10;
                if (AngleDeltaBas <= -40)
                    AngleDeltaBas += 40;
            }
            if (bEnclosInv == false)
            {
                myTransform.localEulerAngles = new Vector3(0, 0, SpawnGauchePos.localEulerAngles.z + AngleDeltaBas);
            }
            else
            {
                myTransform.localEulerAngles = new Vector3(0, 0, 210 + AngleDeltaBas); 
            }
        }
        else if (DansBoxHaut == true)
        {
            if (bEnclosInv == false)
            {
                AngleDeltaHaut -= 10;
                if (AngleDeltaHaut <= -40)
                    AngleDeltaHaut += 40;
            }
            else
            {
                AngleDeltaHaut += 10;
                if (AngleDeltaHaut >= 40)
                    AngleDeltaHaut -= 40;
            }
            myTransform.localEulerAngles = new Vector3(0, 0, SpawnDroitPos.localEulerAngles.z + AngleDeltaHaut);
        }
        TempsCumul = Time.fixedTime;
    }


    // Update is called once per frame
    public void Update()
    {
        if (EndRound && EndRound.flagstop)
        {
            TempsCumul += Time.deltaTime;
        }
        if (flagFinNiveau == false)
        {
            GereExplosion();
            GereClignotement();
        }

        // Movement is along local down, so the z rotation set by the Reverse methods decides the
        // heading. Frozen or doomed animals stay where they are.
        if (IsMoving == true && flagAdetruire == false && isGeler == false)   
            myTransform.Translate(Vector3.down * Speed * Time.deltaTime);
    }

    void OnTriggerEnter(Collider other)
    {
        CheckCollision(other);
    }

    void OnTriggerStay(Collider other)
    {
        // Repeating the check while the animal moves keeps it being turned for as long as it still
        // touches a wall.
        if (IsMoving == true && isGeler == false)
        {
            CheckCollision(other);
        }
    }

    /// <summary>
    /// Once the animal leaves a door, its box flag is cleared, and touching that door again turns
    /// the animal back instead of letting it through.
    /// </summary>
    void OnTriggerExit(Collider other)
    {

        if (other.gameObject.name == "PorteBas")
        {
            DansBoxBas = false;
        }

        if (other.gameObject.name == "PorteHaut")
        {
            DansBoxHaut = false;
        }
    }

    void CheckCollision(Collider other)
    {            
        // Pen walls form an else-if chain with the outer top and bottom walls, so only one of them
        // is handled per call. Outer side walls and doors are tested separately. Example: an
        // animal inside the left pen that hits MurEnclosGauche gets an angle from 210 to 340, the
        // same as when it hits MurDroit.
        if (other.gameObject.name == "MurEnclosGauche")
        {
            if (DansEnclosGauche == true) 
            { 
                ReverseXGauche(); 
            }
            else 
            { 
                ReverseXDroit(); 
            }
        }
        else if (other.gameObject.name == "MurEnclosDroit")
        {
            if (DansEnclosDroit == true) 
            { 
                ReverseXDroit(); 
            }
            else 
            { 
                ReverseXGauche(); 
            }
        }
        else if (other.gameObject.name == "MurEnclosHaut")
        {
            if (DansEnclosGauche == true || DansEnclosDroit == true) 
            { 
                ReverseYBas(); 
            }
            else 
            { 
                ReverseYHaut(); 
            }
        }
        else if (other.gameObject.name == "MurEnclosBas")
        {
            if (DansEnclosGauche == true || DansEnclosDroit == true) 
            { 
                ReverseYHaut(); 
            }
            else 
            { 
                ReverseYBas(); 
            }
        }
        else if (other.gameObject.name == "MurBas")
        {
            ReverseYHaut();
        }
        else if (other.gameObject.name == "MurHaut")
        {
            ReverseYBas();
        }

        if (other.gameObject.name == "MurDroit")
        {
            ReverseXGauche();
        }

        if (other.gameObject.name == "MurGauche")
        {
            ReverseXDroit();
        }
        
        if (other.gameObject.name == "PorteBas" && DansEnclosGauche == false && DansBoxBas == false &&
            DansBoxHaut == false)
        {
            ReverseYHaut();
        }
        if (other.gameObject.name == "PorteHaut" && DansEnclosGauche == false && DansBoxBas == false &&
            DansBoxHaut == false)
        {
            ReverseYBas();
        }
    }

    /// <summary>
    /// Each Reverse method picks a random z angle within a fixed arc. Since movement follows local
    /// down, the arc decides which way the animal heads.
    /// </summary>
    void ReverseXDroit()
    {
        myTransform.localEulerAngles = new Vector3(0, 0, Random.Range(30f, 140f));
    }

    void ReverseXGauche()
    {
        myTransform.localEulerAngles = new Vector3(0, 0, Random.Range(210f, 340f));
    }

    void ReverseYHaut()
    {
        myTransform.localEulerAngles = new Vector3(0, 0, Random.Range(110f, 260f));
    }

    void ReverseYBas()
    {
        myTransform.localEulerAngles = new Vector3(0, 0, Random.Range(-70f, 70f));
    }

    IEnumerator Attendre(float seconds)
    {
        yield return new WaitForSeconds(seconds);
    }

    public void Idle()
    {
        Anim.SetTrigger("Idle");
    }

    public void MoveNormal()
    {
        Anim.SetTrigger("Move");
    }

    public void Clignote()
    {
        Anim.SetTrigger("Clignote");
    }

    /// <summary>
    /// Fetches the AnimeFinMonde on ManagerAnimation, enables it, sets the roaming-explosion flags
    /// and calls Start. If that component has already finished its first Start, the guard there
    /// ignores these flags.
    /// </summary>
    void Explose()
    {
        if (ManagerAnimation)
        {
            AnimeFinMonde EndRound = ManagerAnimation.GetComponent<AnimeFinMonde>();
            EndRound.enabled = true;
            EndRound.flagExploseHorsEnclos = true;
            EndRound.flagExplose = true;
            EndRound.Start();
        }
    }

    /// <summary>
    /// Example: Start runs at fixedTime 5.0 with TimeDepartExplosion 8, so the animal explodes at
    /// 13.0, or later by the time spent while flagstop was set.
    /// </summary>
    public void GereExplosion()
    {
        if (DansEnclosDroit == false && DansEnclosGauche == false && Picked == false)
        {
            if (Time.fixedTime >= TimeDepartExplosion + TempsCumul)
            {
                flagFinNiveau = true;
                IsMoving = false;
                Explose();
            }
        }
    }
    /// <summary>
    /// The Clignote trigger fires on every frame once the delay has passed, until flagFinNiveau
    /// stops these checks.
    /// </summary>
    public void GereClignotement()
    {
        if (DansEnclosDroit == false && DansEnclosGauche == false && Picked == false)
        {
            if (Time.fixedTime >= TimeDepartClignotement + TempsCumul)
            {
                Clignote();
            }
        
        }
    }
}

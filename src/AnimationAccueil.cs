using UnityEngine;

/// <summary>
/// Runs one cycle: first click plays the exit prefab, its end swaps in the move button, a second
/// click plays the return prefab, whose end resets everything.
/// </summary>
public class AnimationAccueil : MonoBehaviour {

	//logique prefab sprite

	private Animator Anim;
	public GameObject PrefabBoutonMoveSortie;
	public GameObject PrefabBoutonRentre;
	public GameObject PrefabBoutonSortie;
	private GameObject BoutonMoveSortie;
	private GameObject BoutonRentre;
	private GameObject BoutonSortie;
	private bool bDeploiement;
	private bool bBoutonSortie;
	private bool bBoutonRentre;
	private SpriteRenderer SpriteBoutonOption;

	// Use this for initialization
	void Start () {
		bDeploiement = false;
		bBoutonRentre = false;
		bBoutonSortie = false;
		Anim =GetComponent<Animator>();
		SpriteBoutonOption = gameObject.GetComponentInChildren<SpriteRenderer>();
	}
	//logique sprite

	public void OnMouseUpAsButton() 
	{
		// A click while the move button exists also asks for the return.
		bBoutonSortie = true;
		if (BoutonMoveSortie != null)
			bBoutonRentre = true;
	}

	void Update()
	{
		//logique de sortie du bouton option
		if (bBoutonSortie)
		{
			// bDeploiement keeps the exit prefab to one instance per cycle.
			if (!bDeploiement)									// Si le bouton n'est pas deployé
			{
				SpriteBoutonOption.enabled = false;												// On cache le bouton Option
				Anim.SetBool("Pause", true);															// Gere l'état de l'animtion du bouton option
				
				BoutonSortie = Instantiate(PrefabBoutonSortie) as GameObject;						// Instantie le prefab BoutonSortie
				bDeploiement = true;															// Etat bouton deployé
			}
			
			if ((BoutonSortie != null) && BoutonSortie.GetComponent<Animator>().GetBool("BoutonSortieFin"))										// Si la sortie du bouton est termine
			{
				SpriteBoutonOption.enabled = true;												// On reactive le bouton Option
				Anim.SetBool("Pause", false);															// Gere l'état de l'animation du bouton option		
				BoutonMoveSortie = Instantiate(PrefabBoutonMoveSortie) as GameObject;				// Instantie le prefab bouton "bouger"						
				Destroy(BoutonSortie);																// Destruction du prefab
				// Clearing the reference stops this branch from firing next frame and creating a
				// second move button.
				BoutonSortie = null;																// Permet le changement de bouton											
			}
			
			else if ((BoutonMoveSortie != null) && bBoutonRentre)									// Si le bouton peux bouger
			{
				SpriteBoutonOption.enabled = false;												// On cache le bouton Option
				Anim.SetBool("Pause", true);															// Gere l'état de l'animation du bouton option			
				BoutonRentre = Instantiate(PrefabBoutonRentre) as GameObject;						// Instantie le prefab boutonRentre
				Destroy(BoutonMoveSortie);															// Destruction du prefab
				BoutonMoveSortie = null;	
			}
			
			else if ((BoutonRentre != null) && BoutonRentre.GetComponent<Animator>().GetBool("BoutonRentreFin"))
			{
				SpriteBoutonOption.enabled = true;												// On reactive le Bouton Option
				Anim.SetBool("Pause", false);															// Gere l'état de l'animation du bouton option
				Destroy(BoutonRentre);																// Destruction du prefab
				BoutonRentre = null;																// Permet le changementde bouton
				// Resetting all three flags lets the next click start a new cycle.
				bBoutonSortie = false;															
				bDeploiement = false;															// Etat bouton non déployé
				bBoutonRentre = false;															// Etat bouton non rentré
				
			}
		}		
	}
}

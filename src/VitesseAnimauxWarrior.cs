/*
 * In Warrior mode only, sets the animal's ControlAnimal Speed to vitesse and greys its sprite,
 * with a bluish tint in "World5Ferme".
 */
using UnityEngine;

public class VitesseAnimauxWarrior : MonoBehaviour 
{

	public float vitesse = 10;

	void Start () 
	{
		if(PlayerPrefs.GetString("Mode") == "Warrior")
		{
			GetComponent<ControlAnimal>().Speed = vitesse;

			if(Application.loadedLevelName == "World5Ferme")
			{	GetComponent<SpriteRenderer>().color = new Color(0.55f,0.7f,0.78f,1f); }
			else
			{	GetComponent<SpriteRenderer>().color = new Color(0.7f,0.7f,0.7f,1f);}
		}
	}
	
}

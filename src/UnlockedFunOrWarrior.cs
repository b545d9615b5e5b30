/*
 * Shows an unlock notice for the next mode. The "FUN" object appears when the stored mode is
 * "Classic", and the "WARRIOR" object when it is "Fun". While the notice is up, the "ScoreTotal"
 * text and ChiffreCagnotte are hidden. Any press, by mouse or NGUI OnClick, hides the notice and
 * shows both texts again.
 */
using UnityEngine;

public class UnlockedFunOrWarrior : MonoBehaviour 
{


	public GUIText ChiffreCagnotte;

	// Use this for initialization
	void Start () 
	{
	
		// && binds tighter than ||, so this reads as (Classic and FUN) or (Fun and WARRIOR).
		if(PlayerPrefs.GetString("Mode") == "Classic" && gameObject.name == "FUN" || PlayerPrefs.GetString("Mode") == "Fun" && gameObject.name == "WARRIOR")
		{
		
			GetComponent<SpriteRenderer>().enabled = true;
			GetComponent<BoxCollider>().enabled = true;

			GameObject.Find("ScoreTotal").guiText.enabled = false;
			ChiffreCagnotte.enabled = false;

		}
		else
		{
			GetComponent<SpriteRenderer>().enabled = false;
			GetComponent<BoxCollider>().enabled = false;
		}
		
	}
	
	void OnMouseUpAsButton ()
	{
		GetComponent<SpriteRenderer>().enabled = false;
		GetComponent<BoxCollider>().enabled = false;
		
		GameObject.Find("ScoreTotal").guiText.enabled = true;
		ChiffreCagnotte.enabled = true;
		
	}

	void OnClick ()
	{
		GetComponent<SpriteRenderer>().enabled = false;
		GetComponent<BoxCollider>().enabled = false;
		
		GameObject.Find("ScoreTotal").guiText.enabled = true;
		ChiffreCagnotte.enabled = true;
		
	}
}

/*
 * A click, through OnMouseUpAsButton or an OnClick message, turns off this box collider and then
 * calls ActiveFinPartie on the MenuScore instance.
 */
using UnityEngine;

public class EndScore : MonoBehaviour
{
	private void OnMouseUpAsButton()
	{
		GetComponent<BoxCollider>().enabled = false;
		MenuScore.instance.ActiveFinPartie();
	}
	
	private void OnClick()
	{
		GetComponent<BoxCollider>().enabled = false;
		MenuScore.instance.ActiveFinPartie();
	}
}

/*
 * Shows the French help sprite and hides the English one.
 */
using UnityEngine;

public class PageAideSwitchFR : MonoBehaviour {

	public SpriteRenderer PageFR;
	public SpriteRenderer PageEN;
	void OnMouseUpAsButton()
	{
		PageFR.enabled = true;
		PageEN.enabled = false;
	}
}

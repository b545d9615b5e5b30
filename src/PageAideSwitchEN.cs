/*
 * Shows the English help sprite and hides the French one.
 */
using UnityEngine;

public class PageAideSwitchEN : MonoBehaviour {
	public SpriteRenderer PageFR;
	public SpriteRenderer PageEN;
	void OnMouseUpAsButton()
	{
		PageFR.enabled = false;
		PageEN.enabled = true;
	}
}

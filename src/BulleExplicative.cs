using UnityEngine;
using System.Collections;

/// <summary>
/// Shows an explanatory bubble when clicked while SRChaine is visible, restarting its animation,
/// then after 1.5 seconds fades it out and hides it. bClick blocks new clicks until Fin resets it.
/// </summary>
public class BulleExplicative : MonoBehaviour {
	
	public SpriteRenderer SRChaine;
	private Animator Anim;
	private SpriteRenderer SRBulle;
	private bool bClick;
	private Color InitColor;
	public static BulleExplicative instance;

	
	void Start()
	{
		instance = this;
		Anim = GetComponent<Animator>();
		bClick = false;
		SRBulle = GetComponent<SpriteRenderer>();
		SRBulle.enabled = false;
		InitColor = new Color (1, 1, 1, 1);
	}
	
	void OnClick()
	{
		if (SRChaine.enabled && !bClick)
		{
			Anim.enabled = true;
			// Rebind resets the Animator so the animation starts over on each show.
			Anim.Rebind();
			StartCoroutine(DisplayWithDelay());
			// Restores the full opacity that the previous fade left at 0.2 or below.
			SRBulle.color = InitColor;
			SRBulle.enabled = true;
		}		
	}
	
	void OnMouseUpAsButton()
	{
		if (SRChaine.enabled && !bClick)
		{
			Anim.enabled = true;
			Anim.Rebind();
			StartCoroutine(DisplayWithDelay());
			SRBulle.color = InitColor;
			SRBulle.enabled = true;
			
		}		
	}
	
	IEnumerator DisplayWithDelay()
	{
		bClick = true;
		yield return new WaitForSeconds(1.5f);
		float TimeTemp = Time.fixedTime;

		while (SRBulle.color.a > 0.2f )
		{

			// The Lerp factor is the seconds elapsed since the fade began, so each 0.03-second
			// step moves further toward transparent; at 0.5 seconds, alpha 1 drops to 0.5, and
			// once the factor reaches 1, alpha is 0 and the loop ends.
			SRBulle.color = Color.Lerp(SRBulle.color, new Color (1, 1, 1, 0.0f), Time.fixedTime - TimeTemp);
			yield return new WaitForSeconds(0.03f);
		}
		Fin();
	}
	
	public void Fin()
	{
		SRBulle.enabled = false;
		Anim.enabled = false;
		bClick = false;
	}
	
	
}

using UnityEngine;
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// Carousel of animal sprites; isNext or isPrev set from outside moves it one step with a fade.
/// </summary>
public class ScrollAnimauxShop : MonoBehaviour {
	//indicates the number of the actual Sprite
	private static int NumberActu =0;
	//indocates if the player slide to left or right
	public bool isNext,isPrev;
	//List of all the sprites to slide
	public List<Sprite> ListSprite = new List<Sprite>();
	//The SpriteRenderer
	private SpriteRenderer SpriteActu;

	/// <summary>
	/// Last instance woken wins; other scripts reach it through this field.
	/// </summary>
	public static ScrollAnimauxShop instance;

	/// <summary>
	/// ListSprite must hold at least 8 sprites, as the index wraps between 0 and 7.
	/// </summary>
	void Awake(){
		instance = this;
		//intialization of the spriteRnderer
		SpriteActu= gameObject.GetComponent<SpriteRenderer>();
		//intializing with the sprite of the kept index
		SpriteActu.sprite = ListSprite[NumberActu];
	}

	/// <summary>
	/// Any running fade is stopped and alpha reset, so quick repeated swipes never stack fades.
	/// </summary>
	void Update () {
		//if the player slide to right, isNext == true;
		if(isNext){
			//Stop  all fonctionning coroutine
			StopAllCoroutines();
			//intialize the transparency of the sprite at max
			SpriteActu.color = new Color(1,1,1,1);
			//avoit restart the fonction
			isNext = false;
			//pass to the next sprite
			NumberActu ++;
			//situation where we outbunded the maximum
			//back the next is the first, back to the begining of the list
			if(NumberActu > 7){
				// The index is static, so the chosen animal survives scene reloads.
				NumberActu = 0;
			}
			//start the coroutine "FonduSprite"
			StartCoroutine(FonduSprite());
		}
		//same at isNext but with is Prev == true;
		else if(isPrev){
			StopAllCoroutines();
			SpriteActu.color = new Color(1,1,1,1);
			isPrev = false;
			//pass to the previous sprite
			NumberActu --;
			//situation where we outbunded the minimum
			//back the prev is the last, back to the end of the list
			if(NumberActu < 0){
				NumberActu = 7;
			}
			StartCoroutine(FonduSprite());
		}
	}
	//Coroutine which smoothly changes the opacity of the manimal
	IEnumerator FonduSprite(){
		//While the transparency of the sprit is grater than 30%
		while (SpriteActu.color.a > 0.3f){
			//we're reducing it to make it disppear
			SpriteActu.color -=new Color(0,0,0,Time.deltaTime*10);
			//wait a little time
			yield return new WaitForSeconds(0.05f);
		}
		//Change the sprite
		SpriteActu.sprite = ListSprite[NumberActu];
		//While the transparency is less than 70%
		while (SpriteActu.color.a < 0.7f){
			//increase the visibility of the sprite
			SpriteActu.color +=new Color(0,0,0,Time.deltaTime*10);
			// Each step is 10 times deltaTime per 0.05 s wait, so fades end at about 0.3 and 0.7
			// alpha, not at 0 or 1.
			yield return new WaitForSeconds(0.05f);
		}
		//re call the starting function to know if it should be lock or not
		UnLockedOR.instance.Start();
		// The lock marker and FacebookTools are refreshed only after the new sprite is shown, so
		// they read its name.
		FacebookTools.instance.Start();
	}
}

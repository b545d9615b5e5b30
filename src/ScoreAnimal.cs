/*
 * Drives a floating score popup spawned as a clone. Its name decides everything: "+10(Clone)" and
 * "+50(Clone)" are gains, and any other name is treated as -10. The name sets the amount added to
 * the "ScoreCurrent" GUIText, whether the sprite shows at once or after 0.5 s, and whether the
 * score text tints green or red. FctFondu updates the text immediately, then after one second
 * fades the sprite out. Update, gated by the shared static flags, lerps the text color to the tint
 * and then back toward white. The popup destroys itself after 3 seconds.
 */
using UnityEngine;
using System.Collections;

/* Script envoyé dans le Prefab ScoreAnimal_10 */

// si Clone = +10 alors value = 10 (valeur par défaut) sinon valeur = -10
// on "instancie" son sprite avec comme default enabled = false
// si le clone est égal à "+10(Clone)" ou "+50(Clone)" alors sinon sprite.enabled = true sinon on utilise la temporisation suivante
// si le clone n'est pas égal à "+10(Clone)" ou "+50(Clone)" alors on attend le delay de coroutine Delay

public class ScoreAnimal : MonoBehaviour 
{
	float timer; // Variable qui définit la valeur alpha du FaidOut
	
	
	public float speed = 1.5f;
	

	SpriteRenderer sprite;
	
	Vector3 vTemp;
	
	Vector3 desiredPosition;
	
	Vector3 CenterPosition;
	
	int Value;
	
	GameObject 		CurrentScore;
	GUIText			TextCurrentScore;
	
	/// <summary>
	/// These flags are static, so every popup shares them. The latest popup's FctFondu raises
	/// isCouleurChange, and whichever popup runs Update next advances or clears the single shared
	/// color transition.
	/// </summary>
	static bool isModif;
	static bool isCouleurChange = false;

	void Awake()
	{
		// Resolved in Awake so TextCurrentScore is ready before Start launches FctFondu.
		CurrentScore 		= GameObject.Find("ScoreCurrent");
		TextCurrentScore 	= CurrentScore.GetComponent<GUIText>();
	}

	void Start () 
	{

		if(gameObject.name == "+10(Clone)")
		{
		
		Value = 10;
		
		}
		else if(gameObject.name == "+50(Clone)")
		{
		
		Value = 50;
		
		}
		else
		{
		
		// FctFondu later overwrites Value with the new total, so this first assignment is replaced
		// before the score text is written.
		Value = -10;
		
		}
		
		sprite = gameObject.GetComponent<SpriteRenderer>();

		if(gameObject.name == "+10(Clone)" || gameObject.name == "+50(Clone)")
			sprite.enabled = true;
		else
		{
			sprite.enabled = false;

			// Penalty popups stay hidden for 0.5 s before appearing.
			StartCoroutine(Delay());
		}
		
		vTemp = new Vector3(0.02f,0.02f,0.02f);
		
		desiredPosition = new Vector3(-6.4f,4.4f,0);
		
		CenterPosition = new Vector3(0,0,0);


		StartCoroutine(FctFondu());
		
		// This 3-second lifetime also ends any of this object's coroutines still running at that
		// point.
		Destroy(gameObject, 3);
	}

	IEnumerator Delay()
	{

				yield return new WaitForSeconds(0.5f);
				sprite.enabled = true;


	}
	
	IEnumerator FctFondu()
	{
		isCouleurChange = true;
	
		// int.Parse throws if the text is not an integer. For example, "120" with a "+50(Clone)"
		// popup becomes 170 and is written back.
		Value = int.Parse(TextCurrentScore.text);
		
		if(gameObject.name == "+10(Clone)")
		{
			Value += 10;
		}
		else if(gameObject.name == "+50(Clone)")
		{
			Value += 50;
		}
		else
		{
			Value -= 10;
		}
		
		TextCurrentScore.text = Value.ToString();
		
		
		 
		yield return new WaitForSeconds(1f);
		
		timer = 0.0f;
		   // Alpha is 1 - timer*8, so the sprite is fully transparent once the summed deltaTime
		   // reaches 0.125. Only one frame's deltaTime is added per 0.02 s wait, so the fade can
		   // take longer than that in real time.
		   while (sprite.color.a > 0.0f)
		{
			timer += Time.deltaTime;
			sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, 1.0f - (timer * 8));
			yield return new WaitForSeconds(0.02f);
		}
	}
	
	
	IEnumerator FctScale()
	{
		// Each step adds 0.03 per axis (0.02 * 1.5) until the x scale reaches 0.7 (0.02 * 35).
		while(gameObject.transform.localScale.x < vTemp.x *35)
		{
			
			gameObject.transform.localScale +=  vTemp * 1.5f;
			
			yield return new WaitForSeconds(0.01f);

		}

		
	}
	
	IEnumerator FctTranslate()
	{
	

		
		while(sprite.color.a > 0.0f)
		{
			
			
			if(gameObject.name == "+10(Clone)" || gameObject.name == "+50(Clone)")
			{
			// Lerp by speed*deltaTime moves a fraction of the remaining distance each frame, about
			// 2.4% at 1.5 and 60 fps. Gains drift to the origin and losses drift toward (-6.4,
			// 4.4, 0).
			transform.position = Vector3.Lerp(transform.position,CenterPosition, speed * Time.deltaTime);
			}
			else
			{
			transform.position = Vector3.Lerp(transform.position,desiredPosition, speed * Time.deltaTime);
			}
			
			
			yield return null;
		}

	}
	
	IEnumerator GrossitCurrentScore()
	{
			

	if(gameObject.name == "+10(Clone)" || gameObject.name == "+50(Clone)")
	{	
		// A gain tints until the color equals green, and a loss tints until green drops to 0.1 or
		// below.
		while(TextCurrentScore.color != Color.green)
		{
			TextCurrentScore.color = Color.Lerp(TextCurrentScore.color,Color.green, Time.deltaTime * 5 );
			yield return new WaitForSeconds(0.05f);	
		}
	}
	else
	{
		while(TextCurrentScore.color.g > 0.1f)
		{
			TextCurrentScore.color = Color.Lerp(TextCurrentScore.color,Color.red, Time.deltaTime * 5 );
			yield return new WaitForSeconds(0.05f);	
		}
	}


		// Either way the text then returns toward white until blue reaches 0.9.
		while(TextCurrentScore.color.b < 0.9f)
		{
			TextCurrentScore.color = Color.Lerp(TextCurrentScore.color,Color.white, Time.deltaTime * 5 );
			yield return new WaitForSeconds(0.05f);	
		}
	
	
	yield break;
	}
	void Update()
	{
		if(isCouleurChange)
		{

			
			isModif = false;

			// A gain's tint is done once blue and red are both under 0.1. A loss's tint is done
			// once blue and green are under 0.1, or the color equals red.
			if(gameObject.name == "+10(Clone)" || gameObject.name == "+50(Clone)" )
			{

				TextCurrentScore.color = Color.Lerp(TextCurrentScore.color,Color.green, Time.deltaTime * 5 );
				if(TextCurrentScore.color.b < 0.1f)
				{
					if(TextCurrentScore.color.r < 0.1f )
					{

					isCouleurChange = false;
					isModif = true;

					}
				}
			}
			else
			{
				TextCurrentScore.color = Color.Lerp(TextCurrentScore.color,Color.red, Time.deltaTime * 5 );

				if((TextCurrentScore.color.b < 0.1f && TextCurrentScore.color.g < 0.1f) || TextCurrentScore.color == Color.red)
					{
						
						isCouleurChange = false;
						isModif = true;
					}

			}




		}
		else if(isModif)
		{
			
			// A total above zero fades back to white, snapping to pure white once every channel
			// passes 0.8. A total of zero or less stays red.
			if(int.Parse(TextCurrentScore.text) > 0)
			{
			
			TextCurrentScore.color = Color.Lerp(TextCurrentScore.color,Color.white, Time.deltaTime * 5 );
			
			
		
				if(TextCurrentScore.color.b > 0.8f)
					if(TextCurrentScore.color.g > 0.8f)
						if(TextCurrentScore.color.r > 0.8f )
						{
							if(isModif)
							{
								TextCurrentScore.color = Color.white;
								
								isModif = false;
									
								Destroy(gameObject, 2);
							}	
						}
			
			}
			else
			{
				TextCurrentScore.color = Color.red;
				
				Destroy(gameObject, 2);

				isModif = false;
			}
			
		}
	}

	

}

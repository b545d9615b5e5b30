/*
 * Fades the splash sprite in, switches to fading out once alpha reaches 1 + Rest, and loads
 * Accueil after Temp seconds.
 */
using UnityEngine;

public class Intro : MonoBehaviour {	
	
	private float timer;
	private SpriteRenderer sprite;
	private bool inv;
	public float duree = 8;
	public float Rest;
	public float Temp = 5;
	void Start()
	{
		sprite = this.gameObject.GetComponent<SpriteRenderer>();
		
		
		inv = false;
	}
	
	// Update is called once per frame
	public void Update () 
	{
		timer += Time.deltaTime;
		

		if (!inv)
		{
			sprite.color = new Color(1, 1, 1, timer / (duree / 2));
		}
		else
		{
			// With duree 8 and Rest 0, the fade-in reaches 1 at 4 s, then 5 − timer falls to 0 at
			// Temp 5.
			sprite.color = new Color(1, 1, 1, -timer + duree/2 + 1);
		}
		if (sprite.color.a >= ((duree /duree) + Rest))
		{
			inv = true;
		}
		if (timer >= Temp)
		{
			Application.LoadLevel("Accueil");
		
		}
	}
	
	
}

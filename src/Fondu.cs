/*
 * The sprite fades from transparent to opaque over duree seconds, fades back to transparent, and
 * then its object is destroyed.
 */
using UnityEngine;

public class Fondu : MonoBehaviour {

	public float duree = 1f;
	float timer ;
	SpriteRenderer sprite ;
	bool isApparition = true ;
	

	void Awake () {
		sprite = gameObject.GetComponent<SpriteRenderer> ();
		sprite.enabled = true ;
		sprite.color = new Color(1, 1, 1, 0);
	}
	
	void Start () {
		timer = 0f;
	}

	void Update () {
		if ( isApparition ) Apparition();
		else Disparition();
	}
	
	void Apparition(){
		if(sprite.color.a < 1f){
			// Dividing by duree makes timer reach 1 after duree seconds. For example, with duree 2
			// at 60 frames per second, alpha rises about 0.0083 per frame.
			timer += Time.deltaTime / duree;
			sprite.color = new Color(1, 1, 1, timer);
		} else{
			timer = 1f ;
			isApparition = false ;
		}

	}

	void Disparition(){
		if ( sprite.color.a > 0 ) {
			timer -= Time.deltaTime / duree;
			sprite.color = new Color(1, 1, 1, timer);
		} else {
			Destroy (gameObject);
		}

	}
}

/*
 * Three-state sound toggle kept in the BoutonSons pref: 0 mutes everything, 1 plays ambiance only
 * and 2 plays music only. Start applies the saved state to the AudioSources on every object tagged
 * Musique or Ambiance and shows the matching sprite. Each click steps the state down, wrapping
 * from 0 to 2, saves it and applies it again, and sets flags on the shared Music object when music
 * comes back.
 */
using UnityEngine;

public class BoutonSon : MonoBehaviour {
	
	SpriteRenderer SpriteActu;
	
	public Sprite sprite0;
	public Sprite sprite1;
	public Sprite sprite2;
	
	int ValueBoutonSon;
	
	void Awake()
	{
		
		// The object named BoutonSon carries its sprite on a child; other buttons carry it on
		// themselves.
		if(this.gameObject.name =="BoutonSon")
		SpriteActu = this.gameObject.GetComponentInChildren<SpriteRenderer>();
		else
		SpriteActu = this.gameObject.GetComponent<SpriteRenderer>();
			
	}
	// Use this for initialization
	void Start () 
	{
		SpriteActu.enabled=true;
		
		
		// A missing pref reads as 0, so a first launch starts muted.
		ValueBoutonSon = PlayerPrefs.GetInt("BoutonSons");
		switch( ValueBoutonSon )
		{
			case 0:
				// At start, state 0 also disables the music sources; the click path leaves them
				// alone.
				GameObject[] Musiques0 = GameObject.FindGameObjectsWithTag("Musique");
			foreach(GameObject go in Musiques0)
				go.GetComponent<AudioSource>().enabled = false;
				
				GameObject[] Ambiances0 = GameObject.FindGameObjectsWithTag("Ambiance");
			foreach(GameObject go in Ambiances0)
				go.GetComponent<AudioSource>().enabled = false;
				
			// A listener volume of 0 silences every source, not only the tagged ones.
			AudioListener.volume = 0f;
				break;
			case 1:
				GameObject[] Musiques1 = GameObject.FindGameObjectsWithTag("Musique");
			foreach(GameObject go in Musiques1)
				go.GetComponent<AudioSource>().enabled = false;
				
				GameObject[] Ambiances1 = GameObject.FindGameObjectsWithTag("Ambiance");
			foreach(GameObject go in Ambiances1)
				go.GetComponent<AudioSource>().enabled = true;
				
				AudioListener.volume =1;
				break;
			case 2:
				GameObject[] Ambiances2 = GameObject.FindGameObjectsWithTag("Ambiance");
			foreach(GameObject go in Ambiances2)
				go.GetComponent<AudioSource>().enabled = false;
				
				GameObject[] Musiques2 = GameObject.FindGameObjectsWithTag("Musique");
			foreach(GameObject go in Musiques2)
				go.GetComponent<AudioSource>().enabled = true;
				
				AudioListener.volume =1;
				break;
		}
		
		// Only these three named buttons show the state sprite; other objects with this script
		// only apply the audio state.
		if(this.gameObject.name =="BoutonSon" || this.gameObject.name =="BoutonSonAccueil" || this.gameObject.name =="BoutonsPause_2")
		{
			switch( ValueBoutonSon )
			{
				case 0:
					SpriteActu.sprite = sprite0;
					break;
				case 1:
					SpriteActu.sprite = sprite1;
					break;
				case 2:
					SpriteActu.sprite = sprite2;
					break;
				default:
					SpriteActu.sprite = sprite0;
					break;
			}
		}
	}
	
	/// <summary>
	/// OnClick and OnMouseUpAsButton run the same steps, so a change to one must be copied to the
	/// other.
	/// </summary>
	void OnClick()
	{
		if(PlayerPrefs.GetString("Mode") == "Warrior")
			Music.instance.isInWarrior = true;
		//La on va taper sur interface etToogle
		ValueBoutonSon--;
		// The cycle runs 2, 1, 0, then wraps back to 2; the wrap sets Music.reboot so music
		// restarts after being muted.
		if(ValueBoutonSon<0)
		{
			ValueBoutonSon=2;
			Music.instance.reboot = true;
		}
		PlayerPrefs.SetInt("BoutonSons",ValueBoutonSon);
		
		switch( ValueBoutonSon )
		{
			// Only ambiance sources are disabled here; music sources keep their state and are
			// silenced by the zero listener volume.
			case 0:
				SpriteActu.sprite = sprite0;
				
				GameObject[] Ambiances0 = GameObject.FindGameObjectsWithTag("Ambiance");
			foreach(GameObject go in Ambiances0)
				go.GetComponent<AudioSource>().enabled = false;
				
			AudioListener.volume = 0f;
				break;
			case 1:
				SpriteActu.sprite = sprite1;
				
				GameObject[] Musiques1 = GameObject.FindGameObjectsWithTag("Musique");
			foreach(GameObject go in Musiques1)
				go.GetComponent<AudioSource>().enabled = false;
				
				GameObject[] Ambiances1 = GameObject.FindGameObjectsWithTag("Ambiance");
			foreach(GameObject go in Ambiances1)
				go.GetComponent<AudioSource>().enabled = true;
				
				AudioListener.volume =1;
				break;
			case 2:
				SpriteActu.sprite = sprite2;
				GameObject[] Ambiances2 = GameObject.FindGameObjectsWithTag("Ambiance");
			foreach(GameObject go in Ambiances2)
				go.GetComponent<AudioSource>().enabled = false;
				
				GameObject[] Musiques2 = GameObject.FindGameObjectsWithTag("Musique");
			foreach(GameObject go in Musiques2)
				go.GetComponent<AudioSource>().enabled =true;
				
				Music.instance.pause=false;
				
				AudioListener.volume =1;
				break;
			// Reached only when the stored pref was above 3, for example 5 becomes 4; the sprite
			// shows state 2, but the saved value stays out of range.
			default:
				SpriteActu.sprite = sprite2;
				break;
		}
	}
	
	/// <summary>
	/// Mouse-up version of OnClick with the same steps.
	/// </summary>
	void OnMouseUpAsButton()
	{
		if(PlayerPrefs.GetString("Mode") == "Warrior")
			Music.instance.isInWarrior = true;
		//La on va taper sur interface etToogle
		ValueBoutonSon--;
		if(ValueBoutonSon<0)
		{
			ValueBoutonSon=2;
			Music.instance.reboot = true;
		}
		PlayerPrefs.SetInt("BoutonSons",ValueBoutonSon);
		
		switch( ValueBoutonSon )
		{
			case 0:
				SpriteActu.sprite = sprite0;
				
				GameObject[] Ambiances0 = GameObject.FindGameObjectsWithTag("Ambiance");
			foreach(GameObject go in Ambiances0)
				go.GetComponent<AudioSource>().enabled = false;
			
				
			
			AudioListener.volume = 0f;
				break;
			case 1:
				SpriteActu.sprite = sprite1;
				
				GameObject[] Musiques1 = GameObject.FindGameObjectsWithTag("Musique");
			foreach(GameObject go in Musiques1)
				go.GetComponent<AudioSource>().enabled = false;
			
				
				GameObject[] Ambiances1 = GameObject.FindGameObjectsWithTag("Ambiance");
			foreach(GameObject go in Ambiances1)
				go.GetComponent<AudioSource>().enabled = true;
				
				
				
				AudioListener.volume =1;
				break;
			case 2:
				SpriteActu.sprite = sprite2;
				GameObject[] Ambiances2 = GameObject.FindGameObjectsWithTag("Ambiance");
			foreach(GameObject go in Ambiances2)
				go.GetComponent<AudioSource>().enabled = false;
				
				GameObject[] Musiques2 = GameObject.FindGameObjectsWithTag("Musique");
			foreach(GameObject go in Musiques2)
				go.GetComponent<AudioSource>().enabled = true;
				
				Music.instance.pause=false;
				
				AudioListener.volume =1;
				break;
			default:
				SpriteActu.sprite = sprite2;
				break;
		}
		
	}
}

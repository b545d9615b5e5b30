/*
 * Runs the pause menu as a chain of three prefab instances. A click sets PauseActive and shows the
 * shadow. Each OnPause call, made every frame by pause while paused, then swaps the start menu for
 * the main menu and the main menu for the exit menu as each one's Animator flag turns true. When
 * the exit menu reports MenuPauseFinished, everything is destroyed, the flags are reset and the
 * score text returns a second later.
 */
using UnityEngine;
using System.Collections;

public class AnimationPause : MonoBehaviour {
	Animator Anim;
	
	public GameObject PrefabMenuPause;
	public GameObject PrefabMenuPauseDepart;
	public GameObject PrefabMenuPauseSortie;
	
	GameObject MenuPause;
	GameObject MenuPauseStart;
	GameObject MenuPauseDelete;
	
	bool bMenuStart;
	public bool paused;
	GameObject ombre;
	
	private GameObject goCurrentScore;

	// Use this for initialization
	void Start () 
	{
		bMenuStart=false;
		Anim = this.GetComponent<Animator>();
		
		ombre = GameObject.Find("OmbreTotale");
		goCurrentScore = GameObject.Find("HUD/ScoreCurrent");
	}
	
	public void OnMouseDown () {
		Anim.SetBool("PauseActive",true);
		
		paused =true;
		
		if(ombre) ombre.GetComponent<SpriteRenderer>().enabled = true;
		goCurrentScore.guiText.enabled = false;
	}
	
	public void OnPause() 
	{
		if(Anim.GetBool("PauseActive"))
		{
			// bMenuStart stops the start menu from being spawned again on later frames while it
			// animates.
			if(!bMenuStart)
			{
				MenuPauseStart = Instantiate(PrefabMenuPauseDepart) as GameObject;
				bMenuStart=true;
			}
			
			if (MenuPauseStart && MenuPauseStart.GetComponent<Animator>().GetBool("MenuPauseStarted"))
			{
				MenuPause = Instantiate(PrefabMenuPause) as GameObject;
				Destroy(MenuPauseStart);
				MenuPauseStart=null;
			}
			
			if (MenuPause && MenuPause.GetComponent<Animator>().GetBool("ReturnToGame"))
			{
				MenuPauseDelete = Instantiate(PrefabMenuPauseSortie) as GameObject;
				Destroy(MenuPause);
				MenuPause =null;
			}
			
			if (MenuPauseDelete && MenuPauseDelete.GetComponent<Animator>().GetBool("MenuPauseFinished"))
			{
				Destroy(MenuPauseDelete);
				MenuPauseDelete=null;
				Anim.SetBool("PauseActive",false);
				bMenuStart = false;
				paused =false;
				if(ombre) ombre.GetComponent<SpriteRenderer>().enabled = false;
				StartCoroutine(DisplayCurrentScore());
			}
		}
	}
	
	IEnumerator DisplayCurrentScore()
	{
		yield return new WaitForSeconds(1);
		goCurrentScore.guiText.enabled = true;
	}
}

/*
 * Per-scene controller. At start it resets time, restores audio from BoutonSons and marks the
 * shared Music object as in game and in or out of Warrior mode. Each frame while AnimationPause
 * reports paused, it steps the pause button's Animator, lets OnPause advance the menus, freezes
 * time and hides the Animal, Enclos and Cadeaux layers from this camera. Otherwise it restores
 * time and those layers.
 */
using UnityEngine;

public class pause : MonoBehaviour {
	GameObject MenuPause;
	Animator Anim;
	
	AnimationPause Pause;
	
	float LastInterval;
	float DeltaTime;
	
	GameObject MusiqueGlobal;

	// Use this for initialization
	void Start () 
	{
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		MenuPause = GameObject.Find("BoutonPause");
		if(MenuPause)
		{
			Pause = MenuPause.GetComponent<AnimationPause>();
			Anim = MenuPause.GetComponent<Animator>();
			LastInterval = Time.realtimeSinceStartup;
		}
		Time.timeScale =1;
		
		MusiqueGlobal = GameObject.Find("MusicGlobal");
		
		if (PlayerPrefs.GetInt("BoutonSons") == 2)
		{
			// Music is unpaused and rebooted only if it had been paused.
			if(MusiqueGlobal && MusiqueGlobal.GetComponent<Music>().pause)
			{
				MusiqueGlobal.GetComponent<Music>().pause=false;
				MusiqueGlobal.GetComponent<Music>().reboot=true;
			}
		}
		else if (PlayerPrefs.GetInt("BoutonSons") == 1)
		{
			if(MusiqueGlobal)MusiqueGlobal.GetComponent<AudioSource>().enabled = true;
		}
		
		//Comme on est dans le jeu on met un flag IsInGame
		if(MusiqueGlobal)
		{
			MusiqueGlobal.GetComponent<Music>().isInGame = true;
			if(PlayerPrefs.GetString("Mode") == "Warrior")
				MusiqueGlobal.GetComponent<Music>().isInWarrior = true;
			else
				MusiqueGlobal.GetComponent<Music>().isInWarrior = false;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		if(MenuPause)
		{
			DeltaTime = Time.realtimeSinceStartup - LastInterval;
			// Real time is used because Time.timeScale is 0 while paused.
			if(Pause.paused)
			{
				Anim.Update(DeltaTime);
				
				Pause.OnPause();
				
				
				Time.timeScale =0;
				
				// Clearing these layer bits hides gameplay objects behind the menu; the OR
				// operations below set them back.
				camera.cullingMask &= ~(1 << LayerMask.NameToLayer("Animal"));
				camera.cullingMask &= ~(1 << LayerMask.NameToLayer("Enclos"));
				camera.cullingMask &= ~(1 << LayerMask.NameToLayer("Cadeaux"));
				
			}
			else
			{
				
				Time.timeScale =1;
				Pause.paused=false;
				
				camera.cullingMask |= 1 << LayerMask.NameToLayer("Animal");
				camera.cullingMask |= 1 << LayerMask.NameToLayer("Enclos");
				camera.cullingMask |= 1 << LayerMask.NameToLayer("Cadeaux");
			}
		}
		// Updated every frame, so the next delta always covers a single frame.
		LastInterval = Time.realtimeSinceStartup;
	}
}

/*
 * Holds two completion flags on a static instance assigned in Start; StartEnd and MoveEnd set them
 * for another script to poll and clear.
 */
using UnityEngine;

public class AnimeStartFin : MonoBehaviour {
	
	public bool AnimStartFini;
	public bool AnimMoveFini;
	public static AnimeStartFin instance;
	
	public void Start() {
		instance = this;
	}
	
	public void StartEnd()
	{
		AnimStartFini = true;
	}
	
	public void MoveEnd()
	{
		AnimMoveFini = true;
	}
}

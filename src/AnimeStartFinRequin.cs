/*
 * Flag holder for the shark sequence: Start publishes this as instance, and StartEnd and MoveEnd
 * raise the flags that AnimRequin polls and clears.
 */
using UnityEngine;

public class AnimeStartFinRequin : MonoBehaviour {
	
	public bool AnimStartFini;
	public bool AnimMoveFini;
	public static AnimeStartFinRequin instance;
	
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

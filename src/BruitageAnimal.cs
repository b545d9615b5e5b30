/*
 * Adds an AudioSource at start and loads one randomly chosen ListAudio clip without playing it.
 */
using UnityEngine;

public class BruitageAnimal : MonoBehaviour {
	
	public AudioClip[] ListAudio;
	
	AudioSource AudioActu;
	
	// Use this for initialization
	void Start () {
		
		AudioActu = this.gameObject.AddComponent<AudioSource>();
	
		int index = Random.Range(0,ListAudio.Length);
		AudioActu.clip = ListAudio[index];
	}
}

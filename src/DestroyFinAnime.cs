/*
 * Destroys the game object this component is on when DestroyAnime is called.
 */
using UnityEngine;

public class DestroyFinAnime : MonoBehaviour {
	
	public void DestroyAnime()
	{
		Destroy (gameObject);
	}
}

using UnityEngine;

public class particles : MonoBehaviour
{

	public int LayerOrder;
	public string LayerName = "Score"; 

	// Use this for initialization
	void Start()
	{
		// The ID assignment runs last, so it decides the layer over LayerName.
		particleSystem.renderer.sortingLayerName = LayerName;
		particleSystem.renderer.sortingOrder = LayerOrder;
		particleSystem.renderer.sortingLayerID = 2;
	}
	
}

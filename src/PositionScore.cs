using UnityEngine;

public class PositionScore : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	// Draws the text mesh on the "Score" sorting layer so it sorts with the sprites.
	GetComponent<MeshRenderer>().sortingLayerName = "Score";
	}

}

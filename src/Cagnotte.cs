/*
 * Shows the "Piece" preference in this object's GUIText, refreshing it once per second through a
 * self-restarting coroutine.
 */
using UnityEngine;
using System.Collections;

public class Cagnotte : MonoBehaviour {
	
	/// <summary>
	/// Never assigned, so it stays 0 and prints "0" when the stored count is not positive.
	/// </summary>
	int zero;

	// Use this for initialization
	void Start () {

		if (PlayerPrefs.GetInt("Piece") > 0)
			guiText.text = (PlayerPrefs.GetInt("Piece").ToString());
		else
			guiText.text = (zero.ToString());
		

		StartCoroutine(DisplayPieces());
		
	}
	
	IEnumerator DisplayPieces()
	{
		guiText.text = (PlayerPrefs.GetInt("Piece").ToString());
		yield return new WaitForSeconds(1);
		StartCoroutine(DisplayPieces());
	}
}

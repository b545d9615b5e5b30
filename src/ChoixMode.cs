/*
 * Clicking the object saves its Mode text in PlayerPrefs under the key "Mode".
 */
using UnityEngine;

public class ChoixMode : MonoBehaviour
{
	public string Mode = "Mode";
	private void OnMouseUpAsButton()
	{
		PlayerPrefs.SetString("Mode", this.Mode);
	}
}

/*
 * At start, keeps the object active if its name matches the saved Mode and deactivates it
 * otherwise.
 */
using UnityEngine;

public class Mode : MonoBehaviour
{
	private void Start()
	{
		if (PlayerPrefs.GetString("Mode") == gameObject.name)
		{
			gameObject.SetActive(true);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}

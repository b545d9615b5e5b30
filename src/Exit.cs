/*
 * Quits the application on mouse-up over its collider or on an OnClick message.
 */
using UnityEngine;

public class Exit : MonoBehaviour
{

	void OnMouseUpAsButton()
	{
		Application.Quit();
	}

	void OnClick()
	{
		Application.Quit();
	}

}

/*
 * Clicking the object opens one of two external pages; if both flags are set, only the Facebook
 * page opens.
 */
using UnityEngine;

public class BoutonFbTwit : MonoBehaviour
{
	public bool IsFaceBook;
	public bool IsTwitter;
	
	private void OnMouseUpAsButton()
	{
		if (this.IsFaceBook)
		{
			Application.OpenURL("https://www.facebook.com/examplegamepage");
		}
		else if (this.IsTwitter)
		{
			Application.OpenURL("https://twitter.com/ExampleStudio");
		}
	}
}

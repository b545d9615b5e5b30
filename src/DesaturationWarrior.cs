/*
 * In Warrior mode, tints the object's sprite once at start: a fixed bluish colour in the
 * World5Ferme scene, otherwise an even grey from Desaturation. In other modes the colour is left
 * alone.
 */
using UnityEngine;

public class DesaturationWarrior : MonoBehaviour
{
	public float Desaturation = 0.7f;
	private Color InitColor;
	
	private void Start()
	{
		// Objects without a SpriteRenderer are skipped.
		if (PlayerPrefs.GetString("Mode") == "Warrior" && gameObject.GetComponent<SpriteRenderer>())
		{
			
			if (Application.loadedLevelName == "World5Ferme")
			{
				GetComponent<SpriteRenderer>().color = new Color(0.55f, 0.7f, 0.78f, 1f);
			}
			else
			{
				gameObject.GetComponent<SpriteRenderer>().color = new Color(this.Desaturation, this.Desaturation, this.Desaturation, 1f);
			}
		}
	}
}

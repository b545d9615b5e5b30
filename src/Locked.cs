/*
 * Shows a lock and turns off the grandparent's box collider until the saved score for Monde in the
 * current mode is higher than a medal threshold. Classic mode compares with the bronze value and
 * every other mode with the silver value.
 */
using UnityEngine;

public class Locked : MonoBehaviour
{
	public string Monde = "ScoreMonde";
	public string MedailleMini = "Bronze";
	private string Mode;
	
	private void Start()
	{
		this.Mode = PlayerPrefs.GetString("Mode");
		if (this.Mode == "Classic")
		{
			// Keys join Monde with the mode, such as "ScoreMondeClassic". Missing keys read as 0,
			// and 0 > 0 is false, so nothing saved keeps the lock shown.
			if (PlayerPrefs.GetInt(this.Monde + this.Mode) > PlayerPrefs.GetInt("ValueMedailleBronze" + this.Mode))
			{
				GetComponent<SpriteRenderer>().enabled = false;
				gameObject.transform.parent.parent.GetComponent<BoxCollider>().enabled = true;
			}
			else
			{
				GetComponent<SpriteRenderer>().enabled = true;
				gameObject.transform.parent.parent.GetComponent<BoxCollider>().enabled = false;
			}
		}
		else if (PlayerPrefs.GetInt(this.Monde + this.Mode) > PlayerPrefs.GetInt("ValueMedailleArgent" + this.Mode))
		{
			GetComponent<SpriteRenderer>().enabled = false;
			gameObject.transform.parent.parent.GetComponent<BoxCollider>().enabled = true;
		}
		else
		{
			GetComponent<SpriteRenderer>().enabled = true;
			gameObject.transform.parent.parent.GetComponent<BoxCollider>().enabled = false;
		}
	}
}

/*
 * Sets the medal sprite. For a single level it reads "Medaille" plus the grandparent's NomScene
 * plus the current mode. It shows gold at 3 or more, silver at 2 and bronze at 1, and leaves the
 * sprite as it is below 1. With ChoixDiff it checks every level in lvls for the given mode and
 * shows the highest tier all of them reach.
 */
using UnityEngine;

public class Medaille : MonoBehaviour
{
	public Sprite MedailleOr;
	
	public Sprite MedailleArgent;
	
	public Sprite MedailleBronze;
	
	private SpriteRenderer SpriteActu;
	
	public bool ChoixDiff;
	
	public string mode;
	
	public string[] lvls;
	
	private int nbrMedaille;
	
	private void Start()
	{
		this.nbrMedaille = 0;
		this.SpriteActu = GetComponent<SpriteRenderer>();
		if (!this.ChoixDiff)
		{
			if (PlayerPrefs.GetInt("Medaille" + transform.parent.parent.GetComponent<StartSceneNGUI>().NomScene + PlayerPrefs.GetString("Mode")) >= 3)
			{
				this.SpriteActu.sprite = this.MedailleOr;
			}
			else if (PlayerPrefs.GetInt("Medaille" + transform.parent.parent.GetComponent<StartSceneNGUI>().NomScene + PlayerPrefs.GetString("Mode")) >= 2)
			{
				this.SpriteActu.sprite = this.MedailleArgent;
			}
			else if (PlayerPrefs.GetInt("Medaille" + transform.parent.parent.GetComponent<StartSceneNGUI>().NomScene + PlayerPrefs.GetString("Mode")) >= 1)
			{
				this.SpriteActu.sprite = this.MedailleBronze;
			}
		}
		else
		{
			// The bronze, silver and gold passes run in that order, so each later pass overwrites
			// the sprite. For example, medals 3, 2, 3 pass bronze and silver but fail gold, so
			// silver shows.
			foreach (string key in this.lvls)
			{
				if (PlayerPrefs.GetInt("Medaille" + key + this.mode) >= 1)
				{
					this.nbrMedaille++;
				}
			}
			// An empty lvls passes all three tests and ends on gold.
			if (this.nbrMedaille >= this.lvls.Length)
			{
				this.SpriteActu.sprite = this.MedailleBronze;
				// Reaching bronze or better on every level also saves "End" plus the mode as 1.
				PlayerPrefs.SetInt("End" + this.mode, 1);
			}
			this.nbrMedaille = 0;
			foreach (string key in this.lvls)
			{
				if (PlayerPrefs.GetInt("Medaille" + key + this.mode) >= 2)
				{
					this.nbrMedaille++;
				}
			}
			
			if (this.nbrMedaille >= this.lvls.Length)
			{
				this.SpriteActu.sprite = this.MedailleArgent;
			}
			this.nbrMedaille = 0;
			foreach (string key in this.lvls)
			{
				if (PlayerPrefs.GetInt("Medaille" + key + this.mode) >= 3)
				{
					this.nbrMedaille++;
				}
			}
			if (this.nbrMedaille >= this.lvls.Length)
			{
				this.SpriteActu.sprite = this.MedailleOr;
			}
			this.nbrMedaille = 0;
		}
	}
}

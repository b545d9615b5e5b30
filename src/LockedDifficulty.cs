/*
 * Unlocks a difficulty button, chosen by its parent's name, once every PlayerPrefs key in
 * MedailleMondeMonde holds at least MedailleMini. Unlocking hides the lock sprite, turns on the
 * parent's box collider and saves UnlockedFun or UnlockedWarrior as 1. If the goal is not met,
 * nothing is changed.
 */
using UnityEngine;

public class LockedDifficulty : MonoBehaviour
{
	public string[] MedailleMondeMonde;
	
	[Range(0f, 3f)]
	public int MedailleMini;
	
	private int iNbrMedailleFun;
	
	private int iNbrMedailleWarrior;
	
	private void Start()
	{
		this.iNbrMedailleFun = 0;
		this.iNbrMedailleWarrior = 0;
		// Keys are counted only under a parent named Warrior or Fun; under any other name nothing
		// unlocks.
		foreach (string key in this.MedailleMondeMonde)
		{
			if (PlayerPrefs.GetInt(key) >= this.MedailleMini)
			{
				if (transform.parent.name == "Warrior")
				{
					this.iNbrMedailleWarrior++;
				}
				else if (transform.parent.name == "Fun")
				{
					this.iNbrMedailleFun++;
				}
			}
		}
		
		// An empty key array gives a count of 0 against a Length of 0, so the button unlocks at
		// once.
		if (transform.parent.name == "Fun" && this.iNbrMedailleFun >= this.MedailleMondeMonde.Length)
		{
			GetComponent<SpriteRenderer>().enabled = false;
			gameObject.transform.parent.GetComponent<BoxCollider>().enabled = true;
			if (PlayerPrefs.GetInt("UnlockedFun") == 0)
			{
				PlayerPrefs.SetInt("UnlockedFun", 1);
			}
		}
		
		if (transform.parent.name == "Warrior" && this.iNbrMedailleWarrior >= this.MedailleMondeMonde.Length)
		{
			GetComponent<SpriteRenderer>().enabled = false;
			gameObject.transform.parent.GetComponent<BoxCollider>().enabled = true;
			if (PlayerPrefs.GetInt("UnlockedWarrior") == 0)
			{
				PlayerPrefs.SetInt("UnlockedWarrior", 1);
			}
		}
	}
}

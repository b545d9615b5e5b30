using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Zone that sets every free animal entering it to VitesseModifier speed for
/// TempAvecVitesseModifier seconds, then restores the speed it had.
/// </summary>
public class SpeedModifier : MonoBehaviour
{
	public float VitesseModifier = 4f;
	public float TempAvecVitesseModifier = 4f;
	public float Duree = 2f;
	private List<ControlAnimal> CA = new List<ControlAnimal>();
	private List<float> VitesseTemp = new List<float>();
	private int NbrToucher;
	private AudioSource Bruitage;
	
	private void Start()
	{
		this.Bruitage = gameObject.GetComponent<AudioSource>();
		StartCoroutine(AnimeEnd());
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.name.Length > 6)
		{
			if (other.gameObject.name.Substring(0, 6) == "Animal" && !other.gameObject.GetComponent<ControlAnimal>().Picked)
			{
				StartCoroutine(ModifSpeed(other.gameObject));
				if (PlayerPrefs.GetInt("BoutonSons") != 0)
				{
					this.Bruitage.Play();
				}
			}
		}
	}
	
	private IEnumerator ModifSpeed(GameObject go)
	{
		// CA and VitesseTemp grow together and NbrToucher - 1 is the index of the new entry, so
		// the three must stay in step.
		this.NbrToucher++;
		this.CA.Add(go.GetComponent<ControlAnimal>());
		// The speed before the change is saved per animal so that Wait can restore that exact
		// value later; an animal caught again keeps the one saved at its first entry.
		int premier = this.CA.IndexOf(this.CA[this.NbrToucher - 1]);
		this.VitesseTemp.Add(premier < this.NbrToucher - 1 ? this.VitesseTemp[premier] : this.CA[this.NbrToucher - 1].Speed);
		this.CA[this.NbrToucher - 1].Speed = this.VitesseModifier;
		this.CA[this.NbrToucher - 1].StartCoroutine(Wait(this.NbrToucher - 1));
		yield break;
	}
	
	private IEnumerator AnimeEnd()
	{
		// After Duree seconds the zone stops catching animals; after another Duree it is
		// destroyed.
		yield return new WaitForSeconds(this.Duree);
		gameObject.GetComponent<SphereCollider>().enabled = false;
		gameObject.GetComponent<MultiAnim>().AnimalToucher = true;
		yield return new WaitForSeconds(this.Duree);
		Destroy(gameObject);
		yield return null;
	}
	
	private IEnumerator Wait(int _nbr)
	{
		// This runs on the animal, so the speed comes back even after the zone is destroyed.
		yield return new WaitForSeconds(this.TempAvecVitesseModifier);
		this.CA[_nbr].Speed = this.VitesseTemp[_nbr];
	}
}

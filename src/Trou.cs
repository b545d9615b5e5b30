/*
 * A hole that swallows unpicked animals standing in its trigger. Each animal shrinks by 0.03 per
 * axis every 0.05 s until its x scale is no more than ScaleFinal, and is then destroyed. The hole
 * closes, setting its Fin animation flag and turning off its trigger, after Duration seconds or
 * once three animals have fallen.
 */
using UnityEngine;
using System.Collections;

public class Trou : MonoBehaviour
{
	private Vector3 ScaleTombe;
	public float ScaleFinal = 0.3f;
	public float Duration = 4f;
	private float TimeFix;
	private Animator Anim;
	private AudioSource Bruitage;
	private int NbrTombe;
	
	private void Start()
	{
		this.NbrTombe = 0;
		this.Bruitage = gameObject.GetComponent<AudioSource>();
		this.ScaleTombe = new Vector3(0.03f, 0.03f, 0.03f);
		this.TimeFix = Time.fixedTime;
		this.Anim = GetComponent<Animator>();
	}
	
	private void OnTriggerStay(Collider other)
	{
		if (other.gameObject.name.Length > 6)
		{
			// Tombe sets isFalling right away, so an animal that stays in the trigger starts only
			// one fall.
			if (other.gameObject.name.Substring(0, 6) == "Animal" && !other.gameObject.GetComponent<ControlAnimal>().Picked && !other.gameObject.GetComponent<ControlAnimal>().isFalling)
			{
				StartCoroutine(Tombe(other.gameObject));
				if (PlayerPrefs.GetInt("BoutonSons") != 0)
				{
					this.Bruitage.Play();
				}
			}
		}
	}
	
	private IEnumerator Tombe(GameObject go)
	{
		ControlAnimal CA = go.GetComponent<ControlAnimal>();
		CA.IsMoving = false;
		CA.isFalling = true;
		CA.CanPick = false;
		Instantiate(CA.PrefabScoreAnimalMoinDix, go.transform.position, Quaternion.identity);
		// Starting from scale 1 with ScaleFinal 0.3, 1 - 0.03n falls to 0.3 or below after 24
		// steps, about 1.2 s. The loop also stops if the animal is destroyed elsewhere.
		while (go && go.transform.localScale.x > this.ScaleFinal)
		{
			go.transform.localScale -= this.ScaleTombe;
			yield return new WaitForSeconds(0.05f);
		}
		Destroy(go);
		this.NbrTombe++;
		yield break;
	}
	
	private void Update()
	{
		if (Time.fixedTime > this.TimeFix + this.Duration)
		{
			// The timer is reset, so this branch runs again every Duration seconds and sets the
			// same values each time.
			this.Anim.SetBool("Fin", true);
			GetComponent<SphereCollider>().enabled = false;
			this.TimeFix = Time.fixedTime;
		}
		if (this.NbrTombe == 3)
		{
			this.Anim.SetBool("Fin", true);
			GetComponent<SphereCollider>().enabled = false;
			// Moving the count to 4 stops this branch from running again; a later fall from a fall
			// already in progress takes it past 3.
			this.NbrTombe = 4;
		}
	}
}

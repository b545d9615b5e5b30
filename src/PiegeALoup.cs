/*
 * A timed trap that spawns Effect when it appears. The first unpicked animal that stays in its
 * trigger is caught: it is replaced by its PrefabScoreAnimalMoinDix and destroyed, and the trap
 * removes itself two seconds later. When Duration seconds pass, Update turns the trigger off,
 * spawns Effect again and destroys the trap after 0.3 s.
 */
using UnityEngine;

public class PiegeALoup : MonoBehaviour
{
	private Animator Anim;
	public GameObject Effect;
	public float Duration = 4f;
	private float TimeFix;
	private AudioSource Bruitage;
	
	private void Awake()
	{
		this.Bruitage = GetComponent<AudioSource>();
		this.Anim = gameObject.GetComponent<Animator>();
		Instantiate(this.Effect, transform.position, Quaternion.identity);
		this.TimeFix = Time.fixedTime;
	}
	
	private void OnTriggerStay(Collider other)
	{
		// Names are matched on their first six characters, so only names starting with "Animal"
		// plus at least one more character count.
		if (other.gameObject.name.Length > 6)
		{
			if (other.gameObject.name.Substring(0, 6) == "Animal" && !other.gameObject.GetComponent<ControlAnimal>().Picked && !this.Anim.GetBool("Active"))
			{
				this.Anim.SetBool("Active", true);
				// Sound plays only when the BoutonSons preference is not zero.
				if (PlayerPrefs.GetInt("BoutonSons") != 0)
				{
					this.Bruitage.Play();
				}
				this.Attrape(other.gameObject);
				GetComponent<SphereCollider>().enabled = false;
				Destroy(gameObject, 2f);
			}
		}
	}
	
	private void Attrape(GameObject go)
	{
		Instantiate(go.GetComponent<ControlAnimal>().PrefabScoreAnimalMoinDix, go.transform.position, Quaternion.identity);
		Destroy(go);
	}
	
	private void Update()
	{
		if (Time.fixedTime > this.TimeFix + this.Duration)
		{
			GetComponent<SphereCollider>().enabled = false;
			this.TimeFix = Time.fixedTime;
			Instantiate(this.Effect, transform.position, Quaternion.identity);
			Destroy(gameObject, 0.3f);
		}
	}
}

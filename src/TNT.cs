/*
 * A TNT pickup that explodes when an unpicked animal stays in its trigger. Otherwise it disappears
 * with a smoke puff after Duration seconds. On contact the sphere's radius becomes
 * TailleExplosion. Explose then destroys every object tagged HorsEnclos whose renderer bounds meet
 * the collider's bounds, and the TNT destroys itself 0.8 seconds later.
 */
using UnityEngine;

public class TNT : MonoBehaviour
{
	public float TailleExplosion = 3f;
	private Animator Anim;
	private float TimerFix;
	public float Duration = 2f;
	public GameObject PrefabFumeeApparition;
	private AudioSource Bruitage;
	
	private void Awake()
	{
		this.Bruitage = gameObject.GetComponent<AudioSource>();
		this.Anim = gameObject.GetComponent<Animator>();
	}
	
	private void Start()
	{
		this.TimerFix = Time.fixedTime;
		Instantiate(this.PrefabFumeeApparition, transform.position, Quaternion.identity);
	}
	
	private void OnTriggerStay(Collider other)
	{
		if (other.gameObject.name.Length > 6)
		{
			if (other.gameObject.name.Substring(0, 6) == "Animal" && !other.gameObject.GetComponent<ControlAnimal>().Picked)
			{
				// The radius is enlarged before Explose, so the overlap test uses the blast size
				// instead of the pickup size.
				gameObject.GetComponent<SphereCollider>().radius = this.TailleExplosion;
				this.Explose();
				// The collider is turned off after the blast so the explosion triggers only once,
				// and the timeout stops so that it cannot cut the blast short.
				gameObject.GetComponent<SphereCollider>().enabled = false;
				enabled = false;
			}
		}
	}
	
	private void Explose()
	{
		this.Anim.SetBool("Explosion", true);
		if (PlayerPrefs.GetInt("BoutonSons") != 0)
		{
			this.Bruitage.Play();
		}
		// With a local scale of 1, the object's own scale no longer enlarges or shrinks the
		// radius.
		transform.localScale = new Vector3(1f, 1f, 1f);
		GameObject[] Animaux = GameObject.FindGameObjectsWithTag("HorsEnclos");
		foreach (GameObject go in Animaux)
		{
			// Both sides are axis-aligned bounds, so the hit area is a box around the sphere, not
			// the sphere itself.
			if (go.GetComponent<Renderer>().bounds.Intersects(gameObject.GetComponent<SphereCollider>().GetComponent<Collider>().bounds) && go != null)
			{
				// Each hit animal spawns its PrefabScoreAnimalMoinDix.
				Instantiate(go.GetComponent<ControlAnimal>().PrefabScoreAnimalMoinDix, go.transform.position, Quaternion.identity);
				ControlAnimal ControlAnimalScript = go.GetComponent<ControlAnimal>();
				// Before being destroyed, the animal is stopped, made unpickable, flagged for
				// destruction, put in the Explose state, moved to the DessusEnclos sorting layer
				// and has its sphere collider turned off.
				if (ControlAnimalScript)
				{
					ControlAnimalScript.IsMoving = false;
					ControlAnimalScript.CanPick = false;
					ControlAnimalScript.flagAdetruire = true;
					ControlAnimalScript.state = ControlAnimal.MovementState.Explose;
					go.GetComponent<Renderer>().sortingLayerName = "DessusEnclos";
					go.GetComponent<Renderer>().sortingOrder = -1;
					go.GetComponent<SphereCollider>().enabled = false;
					Destroy(go);
				}
			}
		}
		Destroy(gameObject, 0.8f);
	}
	
	private void Update()
	{
		// On timeout, a second smoke puff spawns and the collider goes off, so no explosion can
		// start during the last 0.2 s.
		if (Time.fixedTime > this.TimerFix + this.Duration)
		{
			Instantiate(this.PrefabFumeeApparition, transform.position, Quaternion.identity);
			this.TimerFix = Time.fixedTime;
			gameObject.GetComponent<SphereCollider>().enabled = false;
			Destroy(gameObject, 0.2f);
		}
	}
}

/*
 * An ice block on an animal that breaks after repeated clicks. Each left click casts a ray from
 * the main camera. A hit on the parent animal's rigidbody lowers the counter and changes the
 * sprite. At the break, the block bursts particles, lets the animal move and be picked again,
 * moves itself under the camera and is destroyed a second later.
 */
using UnityEngine;

public class Touche : MonoBehaviour
{
	public Sprite Sprite1;
	public Sprite Sprite2;
	public Sprite Sprite3;
	public Sprite Sprite4;
	private Sprite SpriteActu;
	private static int nbrGlacon;
	private GameObject Animal;
	private AudioSource Bruitage;
	private int NbrToucheAvantCasser = 4;
	
	private void Start()
	{
		this.SpriteActu = this.Sprite1;
		this.Animal = transform.parent.gameObject;
		this.Bruitage = gameObject.GetComponent<AudioSource>();
	}
	
	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit) && Animal != null && Animal.GetComponent<SphereCollider>() && hit.rigidbody == Animal.GetComponent<SphereCollider>().GetComponent<Rigidbody>())
			{
				// The counter starts at 4, so clicks take it to 3, 2 and 1, showing Sprite2,
				// Sprite3 and Sprite4. The block breaks on the third click.
				this.NbrToucheAvantCasser--;
				// Sound plays for clicks that leave the counter above zero, and only when
				// BoutonSons is not zero.
				if (this.NbrToucheAvantCasser > 0 && PlayerPrefs.GetInt("BoutonSons") != 0)
				{
					this.Bruitage.Play();
				}
				switch (this.NbrToucheAvantCasser)
				{
					case 1:
						this.SpriteActu = this.Sprite4;
						gameObject.GetComponentInChildren<ParticleSystem>().enableEmission = true;
						gameObject.GetComponentInChildren<ParticleSystem>().Play();
						ControlAnimal ControlAnimalScript = this.Animal.GetComponent<ControlAnimal>();
                        this.Animal.GetComponent<Animator>().SetTrigger("Move");
						ControlAnimalScript.IsMoving = true;
						ControlAnimalScript.CanPick = true;
						ControlAnimalScript.isGeler = false;
						// Putting the block under the camera detaches it from the animal, so the
						// freed animal does not carry it away.
						transform.parent = Camera.main.transform;
						// The block's box colliders, including its children's, are turned off
						// during the last second before it is destroyed.
						foreach (BoxCollider boxCollider in gameObject.GetComponentsInChildren<BoxCollider>())
						{
							boxCollider.enabled = false;
						}
						Destroy(gameObject, 1f);
						break;
					case 2:
						this.SpriteActu = this.Sprite3;
						break;
					case 3:
						this.SpriteActu = this.Sprite2;
						break;
					// Any later click before destruction brings the counter to 0 or below and
					// keeps Sprite4.
					default:
						break;
				}
				gameObject.GetComponent<SpriteRenderer>().sprite = this.SpriteActu;
			}
		}
	}
}

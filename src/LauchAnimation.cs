/*
 * Each frame, the object's animator runs with Speed 1 and its child particles emit only while the
 * object is inside a fixed world rectangle.
 */
using UnityEngine;

public class LauchAnimation : MonoBehaviour
{
	private Animator Anim;
	private ParticleSystem Particles;
	private Transform MyTransforme;
	
	private void Awake()
	{
		this.Anim = gameObject.GetComponent<Animator>();
		this.Particles = gameObject.GetComponentInChildren<ParticleSystem>();
		this.MyTransforme = transform;
	}
	
	private void Update()
	{
		// The rectangle is x between -1 and 3 and y between -3.5 and 3.5, bounds excluded;
		// anywhere else Speed is -1 and emission is off.
		if (this.MyTransforme.position.y > -3.5f && this.MyTransforme.position.y < 3.5f && this.MyTransforme.position.x < 3f && this.MyTransforme.position.x > -1f)
		{
			this.Anim.SetInteger("Speed", 1);
			this.Particles.enableEmission = true;
		}
		else
		{
			this.Anim.SetInteger("Speed", -1);
			this.Particles.enableEmission = false;
		}
	}
}

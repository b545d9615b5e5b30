/*
 * Every Duration seconds, sets AnimalToucher on the object's MultiAnim and restarts the timer.
 */
using UnityEngine;

public class Duree : MonoBehaviour
{
	public float Duration;
	private float TimeFix;
	private MultiAnim Anim;
	private int nbrTour;
	
	private void Start()
	{
		this.nbrTour = 0;
		this.TimeFix = Time.fixedTime;
		this.Anim = gameObject.GetComponent<MultiAnim>();
	}
	
	private void Update()
	{
		if (Time.fixedTime > this.TimeFix + this.Duration)
		{
			this.nbrTour++;
			this.Anim.AnimalToucher = true;
			this.TimeFix = Time.fixedTime;
			// The second time round destroys the object, so it lives about twice Duration, for
			// example about 3 s when Duration is 1.5.
			if (this.nbrTour == 2)
			{
				Destroy(gameObject);
			}
		}
	}
}

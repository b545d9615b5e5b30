/*
 * Plays a pop effect on a combo sprite. The sprite grows by VitesseScale each frame for TimeZoom
 * seconds. It then shrinks back toward its starting scale and fades, and destroys itself once it
 * is no larger than that scale. Nothing changes while the time scale is not exactly 1.
 */
using UnityEngine;

public class ComboZoom : MonoBehaviour
{
	private Vector3 ScaleInit;
	public Vector3 VitesseScale = new Vector3(0.1f, 0.1f, 0.1f);
	public float TimeZoom = 0.4f;
	private float Timer;
	private SpriteRenderer SpriteCombo;
	private Color Alpha;
	
	private void Start()
	{
		this.Alpha = new Color(0f, 0f, 0f, 0.1f);
		this.SpriteCombo = gameObject.GetComponent<SpriteRenderer>();
		this.ScaleInit = gameObject.transform.localScale;
		this.Timer = Time.fixedTime;
	}
	
	private void Update()
	{
		if (Time.timeScale == 1f)
		{
			if (Time.fixedTime < this.Timer + this.TimeZoom)
			{
				gameObject.transform.localScale += this.VitesseScale;
			}
			else if (gameObject.transform.localScale.x > this.ScaleInit.x)
			{
				gameObject.transform.localScale -= this.VitesseScale;
				// Each shrink frame takes 0.1 from alpha only; a sprite at full alpha is
				// transparent after ten such frames.
				this.SpriteCombo.color -= this.Alpha;
			}
			else
			{
				Destroy(gameObject);
			}
		}
	}
}

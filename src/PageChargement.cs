/*
 * Shows a loading-screen sprite. Awake puts the first entry of ListSprite in place, so the list
 * needs at least one sprite. LoadPageChargement switches to the entry with a given name.
 */
using System.Collections.Generic;
using UnityEngine;

public class PageChargement : MonoBehaviour
{
	public static PageChargement instance;
	public List<Sprite> ListSprite = new List<Sprite>();
	private SpriteRenderer SpriteActu;
	
	private void Awake()
	{
		this.SpriteActu = gameObject.GetComponent<SpriteRenderer>();
		this.SpriteActu.sprite = this.ListSprite[0];
	}
	
	private void Start()
	{
	}
	
	public void LoadPageChargement(string _name)
	{
		// Null entries are skipped; with duplicate names the last match wins, and with no match
		// the sprite stays.
		foreach (Sprite sprite in this.ListSprite)
		{
			if (sprite && sprite.name == _name)
			{
				this.SpriteActu.sprite = sprite;
			}
		}
	}
}

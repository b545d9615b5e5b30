/*
 * Tracks whether the character shown by this object's sprite is unlocked, using the sprite name as
 * the PlayerPrefs key. The Dispo marker stays visible while that key is not 1, and a click buys
 * the character for 100 Piece.
 */
using UnityEngine;

public class UnLockedOR : MonoBehaviour {
	private string NomPersoOR;

	public static UnLockedOR instance;

	void Awake(){
		instance = this;
	}

	/// <summary>
	/// ScrollAnimauxShop calls this public Start again after it swaps the sprite, which refreshes
	/// the key and the Dispo marker.
	/// </summary>
	public void Start () {
		NomPersoOR = GetComponent<SpriteRenderer>().sprite.name;
		if(PlayerPrefs.GetInt(NomPersoOR) == 1){
			GameObject.Find("Dispo").GetComponent<SpriteRenderer>().enabled = false;
		}else{
			GameObject.Find("Dispo").GetComponent<SpriteRenderer>().enabled = true;
		}
	}

	void OnClick(){
		// With 150 Piece saved, a purchase stores 1 under the sprite name and leaves 50; with 99
		// Piece nothing changes.
		if(PlayerPrefs.GetInt(NomPersoOR) == 0 && PlayerPrefs.GetInt("Piece") >= 100){
			PlayerPrefs.SetInt(NomPersoOR,1);
			PlayerPrefs.SetInt("Piece",(PlayerPrefs.GetInt("Piece") - 100));
			GameObject.Find("Dispo").GetComponent<SpriteRenderer>().enabled = false;
		}
	}

	void OnMouseUpAsButton(){
		if(PlayerPrefs.GetInt(NomPersoOR) == 0 && PlayerPrefs.GetInt("Piece") >= 100){
			PlayerPrefs.SetInt(NomPersoOR,1);
			PlayerPrefs.SetInt("Piece",(PlayerPrefs.GetInt("Piece") - 100));
			GameObject.Find("Dispo").GetComponent<SpriteRenderer>().enabled = false;
		}
	}
}

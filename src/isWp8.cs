/*
 * On Awake, destroys this object when active is set, unless the object is named Piece.
 */
using UnityEngine;

public class isWp8 : MonoBehaviour {
	public bool active;

	void Awake () {
		if(gameObject.name != "Piece"){
			if(active){
				Destroy(gameObject);
			}
		}
	}
	
}

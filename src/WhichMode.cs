/*
 * Keeps this object only when one of its checked mode flags matches the saved Mode string, and
 * destroys it in Awake otherwise.
 */
using UnityEngine;

public class WhichMode : MonoBehaviour {

	public bool isClassicMode;
	public bool isFunMode;
	public bool isWarriorMode;
	
	void Awake()
	{
		if ((isClassicMode && PlayerPrefs.GetString ("Mode") == "Classic") ||
		    (isFunMode && PlayerPrefs.GetString ("Mode") == "Fun") ||
		    (isWarriorMode && PlayerPrefs.GetString ("Mode") == "Warrior")){
		} else {
			Destroy(this.gameObject);
			
		}
	}
}

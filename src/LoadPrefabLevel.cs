/*
 * On an OnClick message, spawns a copy of PrefabLevel with the prefab's own position and rotation.
 */
using UnityEngine;

public class LoadPrefabLevel : MonoBehaviour
{
	public GameObject PrefabLevel;
	
	private void OnClick()
	{
		Instantiate(this.PrefabLevel);
	}
}

using UnityEngine;

/// <summary>
/// Fades the RequinRode sprite out while the shark animation runs, then back to its starting alpha.
/// </summary>
public class RequinRode : MonoBehaviour {
	private SpriteRenderer ColorRequin;
	private Color ColorRequinTemp;
	private AnimRequin arAnimRequin;

	void Start () {
		ColorRequin = GameObject.Find("RequinRode").GetComponent<SpriteRenderer>();
		ColorRequinTemp = ColorRequin.color;
		arAnimRequin = GetComponent<AnimRequin>();
	}
	
	void Update () {
		if(ColorRequin){
			if(!arAnimRequin.AnimFini){
				// Alpha drops by 0.01 per frame down to 0, so the fade speed depends on the frame rate.
				if(ColorRequin.color.a > 0)
					ColorRequin.color -= new Color(0,0,0,0.01f);
			}
			else if(ColorRequin.color.a < ColorRequinTemp.a){
				ColorRequin.color += new Color(0,0,0,0.02f);
			}
		}
	}
}

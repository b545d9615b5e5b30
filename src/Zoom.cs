using UnityEngine;

public class Zoom : MonoBehaviour
{

    Vector3 taille;
    bool MouseOver;
    public float VitesseZoom;
    public float ScaleUp = 1.2f;

    // Use this for initialization
    void Start()
    {
        // Per-frame scale step; VitesseZoom 5 gives 0.05 on each axis.
        taille = new Vector3(VitesseZoom/100, VitesseZoom/100, VitesseZoom/100);
    }

    void OnMouseOver()
    {
        if (Input.touchCount > 0)
        {

            // Grows by one step only while x is below ScaleUp, so it can end up to one step past it.
            if (this.gameObject.transform.localScale.x < ScaleUp)
            {
                this.gameObject.transform.localScale = this.gameObject.transform.localScale + taille;
            }
            MouseOver = true;
        }
     
    }

    // Update is called once per frame
    void Update()
    {
        if(!MouseOver)
        {
            if(this.gameObject.transform.localScale.x > 1)
            {
                this.gameObject.transform.localScale = this.gameObject.transform.localScale - taille;
            }

        }

        // Cleared each frame; OnMouseOver sets it again while a touch stays over the object,
        // otherwise it shrinks back toward 1.
        MouseOver = false;

    }
}

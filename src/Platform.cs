/*
 * Spins the object about its local z axis every frame. Trigger colliders that stay in its trigger
 * become its children so they turn with it, and they are released to the scene root when they
 * leave.
 */
using UnityEngine;

public class Platform : MonoBehaviour {


    Vector3 vRotation;
    public float VitesseRotation = 2.0f;
    // Use this for initialization
    void Start ()
    {
        // Built once, so later changes to VitesseRotation have no effect; Rotate applies it in
        // degrees per frame, not per second.
        vRotation = new Vector3(0,0,VitesseRotation);

    }
	
	// Update is called once per frame
	void Update () {

        gameObject.transform.Rotate(vRotation);

    }


    


    void OnTriggerStay(Collider other)
    {
        if(other.isTrigger)
        {
            // An object named Animal followed by at least one more character is carried only while
            // its ControlAnimal is not Picked.
            if(other.gameObject.name.Length > 6  &&  other.gameObject.name.Substring(0, 6) == "Animal")
            {
                if(other.gameObject.GetComponent<ControlAnimal>().Picked == false)
                {
                    other.gameObject.transform.parent = transform;
                }
                
            }
            // Any other object whose name does not start with An is carried without condition.
            if(other.gameObject.name.Substring(0, 2) != "An")
            {
                other.gameObject.transform.parent = transform;
            }


        }
    }

    void OnTriggerExit (Collider other)
    {
        if(other.isTrigger)
        {
            other.gameObject.transform.parent = null;   
        }
    }

}

/*
 * Moves an object named EnclosDroit or EnclosGauche up and down between fixed heights, and can
 * bring it back to where it started. Awake records the starting position in the field that matches
 * the name and sets the static instance to itself, so with several instances the last one to wake
 * is kept. While AnimeFinMonde's flagstop, flagFail and flagExplose are all false, Update lets
 * Bouge choose the direction and then translates. Each call to MoveEnclosDroit or MoveEnclosGauche
 * moves one small step, so callers repeat them until they return true.
 */
using UnityEngine;

public class OscilleVertical : MonoBehaviour {


    public Vector3 PosEnclosDroitStop;
    public Vector3 PosEnclosGaucheStop;

    /// <summary>
    /// Static, so every instance shares the AnimeFinMonde that the latest Awake found on the
    /// ManagerAnimation object.
    /// </summary>
    private static AnimeFinMonde EndRound;
    public bool EnclosDroitPlace = false;
    public bool EnclosGauchePlace = false;

    public static OscilleVertical instance;

    public float speed = 2.0f;
    public float TempAvantSpeedUp = 10.0f;
    public float SpeedUp = 2.0f;

    /// <summary>
    /// Multiplies Vector3.down: 1 moves along local down and -1 along local up; starting at 1 means
    /// the first frame moves down unless Bouge flips it.
    /// </summary>
    int direction = 1;

    void Awake()
    {
        EndRound = GameObject.Find("ManagerAnimation").GetComponent<AnimeFinMonde>();

        if(gameObject.name == "EnclosDroit")
        {
            PosEnclosDroitStop = gameObject.transform.position;
        }
        else if(gameObject.name == "EnclosGauche")
        {
            PosEnclosGaucheStop = gameObject.transform.position;
        }
        instance = this;
    }

    void Update()
    {

        float TimeCount = Time.timeSinceLevelLoad;

        // Once TempAvantSpeedUp seconds have passed since the level loaded, speed is overwritten
        // with SpeedUp every frame and never reverts; with the defaults it becomes 2 after 10
        // seconds.
        if(TimeCount > TempAvantSpeedUp)
        {
            speed = SpeedUp;
        }

        if(!EndRound.flagstop && !EndRound.flagFail && !EndRound.flagExplose)
        {
            Bouge();

            gameObject.transform.Translate(Vector3.down * direction * Time.deltaTime * speed);
        }

    }

    void Bouge()
    {
        if(gameObject.name == "EnclosGauche")
        {
            // Keeps EnclosGauche between y 0 and 3: below 0 it heads up, above 3 it heads down,
            // and in between it keeps its last direction.
            if (this.gameObject.transform.position.y < 0)
            {
                direction = -1;
            }

            else if (this.gameObject.transform.position.y > 3)
            {
                direction = 1;
            }
        }

        if(gameObject.name == "EnclosDroit")
        {
            // Keeps EnclosDroit between y -4.5 and 0 in the same way: above 0 it heads down, below
            // -4.5 it heads up.
            if (this.gameObject.transform.position.y > 0)
            {
                direction = 1;
            }

            else if (this.gameObject.transform.position.y < -4.5f)
            {
                direction = -1;
            }
        }
    }


    public bool MoveEnclosDroit()
    {
        if(gameObject.name == "EnclosDroit")
        {
            // Counts as placed within 0.2 of the stored height; for example, a stop y of 1 accepts
            // anything strictly between 0.8 and 1.2. A step of 3 units per second is 0.05 at 60
            // frames per second, well under that 0.4 window.
            if (this.gameObject.transform.position.y + 0.2f > PosEnclosDroitStop.y &&
                this.gameObject.transform.position.y - 0.2f < PosEnclosDroitStop.y)
            {
                EnclosDroitPlace = true;
                return true;
            }
            else if (this.gameObject.transform.position.y < PosEnclosDroitStop.y)
            {
                gameObject.transform.Translate(Vector3.down * -1 * Time.deltaTime * 3);
                return false;
            }
            else
            {
                gameObject.transform.Translate(Vector3.down * 1 * Time.deltaTime * 3);
                return false;
            }
        }

        // On any object not named EnclosDroit it returns false without moving.
        return false;
    }

    public bool MoveEnclosGauche()
    {
        if(gameObject.name == "EnclosGauche")
        {
            if (this.gameObject.transform.position.y - 0.2f < PosEnclosGaucheStop.y &&
                this.gameObject.transform.position.y + 0.2f > PosEnclosGaucheStop.y)
            {
                EnclosGauchePlace = true;
                return true;
            }
            else if (this.gameObject.transform.position.y < PosEnclosGaucheStop.y)
            {
                gameObject.transform.Translate(Vector3.down * -1 * Time.deltaTime * 3);
                return false;
            }
            else
            {
                gameObject.transform.Translate(Vector3.down * 1 * Time.deltaTime * 3);
                return false;
            }
        }

        return false;
    }
}

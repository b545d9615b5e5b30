/*
 * Randomly changes the playback speed of this object's Animator. Start launches DeplacementNuages,
 * which waits 4.5 to 12 seconds and then starts ChangeSpeed. ChangeSpeed first restarts
 * DeplacementNuages, so the next wait runs alongside the current change and the cycle never ends.
 * Each change picks a target speed and steps Anim.speed toward it every 0.05 seconds.
 */
using UnityEngine;
using System.Collections;

public class NuagesWarrior : MonoBehaviour
{
    Animator Anim;
    public float fVitesseMini = 0.8f;
    public float fVitesseMaxi = 2.5f;
    public float fVitesseTransition = 0.2f;

    // Use this for initialization
    void Start ()
    {
        Anim = GetComponent<Animator>();

        StartCoroutine(DeplacementNuages());
    }
	
    IEnumerator DeplacementNuages()
    {
        float fRandomTime = Random.Range(4.5f, 12f);
        yield return new WaitForSeconds(fRandomTime);
        StartCoroutine(ChangeSpeed());
    }

    IEnumerator ChangeSpeed()
    {
        StartCoroutine(DeplacementNuages());

        float fRandomVitesse = Random.Range(-fVitesseMaxi, fVitesseMaxi);
        bool bGoodValue = false;

        while (!bGoodValue)
        {


            // Redraws until the value lies outside [-fVitesseMini, fVitesseMini]; with the
            // defaults, 0.5 is rejected and 1.7 is kept, and each try costs 0.05 seconds.
            if (fRandomVitesse >= -fVitesseMini && fRandomVitesse <= fVitesseMini)
            {
                fRandomVitesse = Random.Range(-fVitesseMaxi, fVitesseMaxi);
            }
            else
            { bGoodValue = true; }

            yield return new WaitForSeconds(0.05f);


        }

        // The ramp stops one step past the target and ends only if fVitesseTransition is above
        // zero; for example, from 1.0 toward -1.3 with a step of 0.2 it ends at -1.4.
        if (Anim.speed >= fRandomVitesse)
        {
            while (Anim.speed >= fRandomVitesse)
            {
                Anim.speed = Anim.speed - fVitesseTransition;
                yield return new WaitForSeconds(0.05f);
            }
        }
        else
        {
            while (Anim.speed <= fRandomVitesse)
            {
                Anim.speed = Anim.speed + fVitesseTransition;
                yield return new WaitForSeconds(0.05f);
            }

        }
    }
}

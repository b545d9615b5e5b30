/*
 * Adds an empty behaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class Detruit : MonoBehaviour
{
    void Start()
    {
    }
    void Update()
    {
    }
}

/*
 * Plays the attached AudioSource whenever an object tagged "Coal" enters the trigger.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour
{

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Coal")
        {
            GetComponent<AudioSource>().Play();

        }
    }
}

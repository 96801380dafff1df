/*
 * On a "Coal" entry, plays the first clip once, skipped while the AudioSource is already playing
 * so that rapid hits do not stack.
 */
using UnityEngine;

public class RockSound : MonoBehaviour {

    public AudioClip[] clip;

	void Start () {
	
	}



    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Coal")
        {
            if(!GetComponent<AudioSource>().isPlaying)
                GetComponent<AudioSource>().PlayOneShot(clip[0]);

        }
    }

    void Update () {
	
	}
}

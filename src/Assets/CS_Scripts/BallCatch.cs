/*
 * Trigger that destroys objects tagged "Coal" on contact and recycles those tagged "Coal_Done". A
 * recycled object has its velocity cleared, is moved to a random x within ±0.5 at height 20 and is
 * retagged "Coal".
 */
using UnityEngine;

public class BallCatch : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Train")
        {
            return;
        }

        if (other.tag == "Coal")
        {
            Destroy(other.gameObject);
        }

        if (other.tag == "Coal_Done")
        {
            other.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            other.transform.position = new Vector2(Random.Range(-0.5f, 0.5f), 20f);
            other.tag = "Coal";
        }
    }
}

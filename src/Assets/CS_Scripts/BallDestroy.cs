/*
 * Trigger that destroys any object tagged "Coal" or "Coal_Done" entering it.
 */
using UnityEngine;

public class BallDestroy : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Coal" || other.tag == "Coal_Done")
        {
            Destroy(other.gameObject);
        }
    }
}

/*
 * Trigger that replaces an entering body's velocity with a straight vertical one: the shared
 * DROP_SPEED in upgrade zones, or this instance's y otherwise. The entering object must have a
 * Rigidbody2D.
 */
using UnityEngine;

public class SlowDown : MonoBehaviour {

    public static float DROP_SPEED;
    public float y;
    public bool forUpgrades;

    void Awake()
    {
        // Each instance resets the shared static here, and GameControl.SetUpgrades overrides it
        // later in Start.
        DROP_SPEED = -2;
    }

    void OnTriggerEnter2D(Collider2D other)
    {

        if (forUpgrades)
            other.GetComponent<Rigidbody2D>().velocity = new Vector2(0, DROP_SPEED);
        else
            other.GetComponent<Rigidbody2D>().velocity = new Vector2(0, y);
    }
}

/*
 * When a "Coal" object enters, plays a sound, scores amount times the multiplier through the
 * linked train and recycles the coal. It clears the coal's velocity and moves it to a random x
 * within ±0.5 at height 10.
 */
using UnityEngine;

public class ScoreTrigger : MonoBehaviour
{

    public int amount;

    public TrainController trainController;

    private GameControl gameController;

    void Awake()
    {

    }

    void Start()
    {
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Coal"))
        {
            GetComponent<AudioSource>().Play();
            // For example, amount 5 with multiplier 3 adds 15 points.
            trainController.AddToScore(amount*GameControl.MULTIPLIER);

            other.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            other.transform.position = new Vector2(Random.Range(-0.5f, 0.5f), 10.0f);
        }
    }
}

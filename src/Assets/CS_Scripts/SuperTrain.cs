/*
 * Faster train (speed 8–10) that starts stopped and runs only when armed. After a 10 s delay,
 * every 10 s it has a 1 in CHANCE roll to arm. When armed and past x ±25, it disarms and respawns
 * at x ±30 heading inward. Past x ±35 it is stopped again.
 */
using UnityEngine;
using System.Collections;

public class SuperTrain : TrainController
{
    public static int CHANCE = 20;
    private bool activateSuperTrain;

    protected override void Start()
    {
        base.Start();
        // CHANCE is read once here, so later changes do not affect this coroutine.
        StartCoroutine(SuperTrainChance(CHANCE));
        // base.Start has already given it a velocity, so this holds the train at its spawn point
        // until it is armed.
        StopTrain();
    }

    protected override void SetTrainSpeed()
    {
        float minSpeed = 8;
        float maxSpeed = 10;
        trainSpeed = Random.Range(minSpeed, maxSpeed);
    }

    IEnumerator SuperTrainChance(int chance)
    {
        yield return new WaitForSeconds(10);

        while (true)
        {
            // Integer range 0..chance-1, so with 20 the odds are 1 in 20. Arming again while
            // already armed changes nothing.
            if (Random.Range(0, chance) == 0)
            {
                activateSuperTrain = true;
                Debug.Log(CHANCE);
            }

            yield return new WaitForSeconds(10);
        }
    }

    protected override void FixedUpdate()
    {
        if (activateSuperTrain == true)
        {
            if (transform.position.x < -25 || transform.position.x > 25)
            {
                this.activateSuperTrain = false;
                SetTrainSpeed();
                SetTrainPosition();
                // The train is now at ±30, beyond the base ±25 bound, so the base call rolls speed
                // and side once more and recolours it.
                base.FixedUpdate();
            }
        }    

        // Checked every step regardless of arming. After a run the train coasts past the far ±25
        // mark and halts at ±35.
        if (transform.position.x < -35 || transform.position.x > 35)
        {
            StopTrain();
        }
    }

    /// <summary>
    /// Private, so it is separate from the base class's own StopTrain.
    /// </summary>
    private void StopTrain()
    {
        mRB2D.velocity = Vector2.zero;
    }

    protected override void SetTrainPosition()
    {
        // Runs on a line at y -1.5, unlike the track heights used by the base class.
        float trainYPosition = -1.5f;

        if (Random.Range(0, 2) == 0)
        {
            //0 == right side
            transform.position = new Vector2(30.0f, trainYPosition);
            transform.rotation = Quaternion.Euler(0, 0, 0);
            mRB2D.velocity = Vector2.right * -trainSpeed;
        }
        else
        {
            //1 == left side
            transform.position = new Vector2(-30.0f, trainYPosition);
            transform.rotation = Quaternion.Euler(0, -180, 0);
            mRB2D.velocity = Vector2.right * trainSpeed;
        }
    }
}

/*
 * Moves a train across the screen at a random speed and colour, respawning it on a random side
 * whenever it passes x ±25. Awake caches the Rigidbody2D and GameControl. Start sets speed, colour
 * and position and starts a whistle loop and a game-over watcher. Score triggers call AddToScore,
 * which forwards to GameControl. SuperTrain overrides Start, SetTrainSpeed, SetTrainPosition and
 * FixedUpdate.
 */
using UnityEngine;
using System.Collections;

public class TrainController : MonoBehaviour
{
    public SpriteRenderer[] trainSprites;
    public bool useUpperTrack;
    public AudioClip[] m_AudioClip;

    [HideInInspector]
    protected float trainSpeed;
    protected Rigidbody2D mRB2D;

    private GameControl gameController;
    private Vector2 startingPos;

    /// <summary>
    /// The scene must contain an object tagged "GameController" with GameControl.
    /// </summary>
    void Awake()
    {
        mRB2D = GetComponent<Rigidbody2D>();
        gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameControl>();
    }

    // Use this for initialization
    protected virtual void Start()
    {
        SetupTrain();
    }

    void SetupTrain()
    {
        SetTrainSpeed();
        SetTrainColor();
        SetTrainPosition();

        StartCoroutine(WhistleLoop());
        StartCoroutine(GameoverChecker());
    }

    private void StopTrain()
    {
        mRB2D.velocity = Vector2.zero;
    }

    protected virtual void SetTrainSpeed()
    {
        float minSpeed = 3;
        float maxSpeed = 10;
        // The float overload includes both ends, so the speed falls between 3 and 10.
        trainSpeed = Random.Range(minSpeed, maxSpeed);
    }

    protected virtual void SetTrainPosition()
    {
        float trainYPosistionLower = -3.78f;
        float trainYPostionUpper = -3.5f;

        // Range(0, 2) yields 0 or 1, giving each side a 50/50 chance.
        if (Random.Range(0, 2) == 0)
        {
            //0 == right side.
            if (useUpperTrack)
            {
                // Upper-track trains spawn exactly at the ±25 bound, which the strict comparison
                // in FixedUpdate does not treat as out of range.
                transform.position = new Vector2(25.0f, trainYPostionUpper);
            }
            else
            {
                // Lower-track trains spawn at ±15, inside the screen bounds.
                transform.position = new Vector2(15.0f, trainYPosistionLower);
            }

            transform.rotation = Quaternion.Euler(0, 0, 0);
            mRB2D.velocity = Vector2.right * -trainSpeed;
        }
        else
        {
            //1 == left side
            if(useUpperTrack)
            {
                transform.position = new Vector2(-25.0f, trainYPostionUpper);
            }
            else
            {
                transform.position = new Vector2(-15.0f, trainYPosistionLower);
            }
            
            // A -180 yaw mirrors the sprite so it faces the direction of travel.
            transform.rotation = Quaternion.Euler(0, -180, 0);
            mRB2D.velocity = Vector2.right * trainSpeed;
        }
    }

    private void SetTrainColor()
    {
        // The integer range 100–254 keeps each channel light, and alpha is fully opaque.
        Color32 randColor = new Color32((byte)Random.Range(100, 255), (byte)Random.Range(100, 255), (byte)Random.Range(100, 255), 255);

        for (int i = 0; i < trainSprites.Length; i++)
            trainSprites[i].color = randColor;
    }

    public void AddToScore(int amount)
    {
        gameController.AddScore(amount);
    }

    protected virtual void FixedUpdate()
    {
        // Leaving the ±25 range triggers a respawn with a new speed, side and colour.
        // SetTrainPosition is virtual, so subclasses change where the train reappears.
        if (transform.position.x < -25 || transform.position.x > 25)
        {
            SetTrainSpeed();
            SetTrainPosition();
            SetTrainColor();
        }
    }

    IEnumerator WhistleLoop()
    {
        while (true)
        {
            if (gameController.GameOver)
                yield break;

            // Integer overload: the wait is 7 to 14 whole seconds.
            yield return new WaitForSeconds(Random.Range(7, 15));


            // Range(1, 10) gives 1–9, so clip 0 plays for 5 of the 9 values and clip 1 for the
            // rest. m_AudioClip needs at least two entries.
            if (Random.Range(1, 10) <= 5)
            {
                GetComponent<AudioSource>().PlayOneShot(m_AudioClip[0]);

            }
            else
            {
                GetComponent<AudioSource>().PlayOneShot(m_AudioClip[1]);
            }
        }
    }

    IEnumerator GameoverChecker()
    {
        while (true)
        {

            if (gameController.GameOver)
                break;

            yield return new WaitForSeconds(1);
        }

        // Disabling the component stops FixedUpdate, so after game over the train is no longer
        // respawned.
        GetComponent<TrainController>().enabled = false;
    }
}

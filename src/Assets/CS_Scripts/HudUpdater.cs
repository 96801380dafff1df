/*
 * Every 0.1 s, until game over, copies the pool's child count into GameControl.COUNT and shows it
 * with the current score. The object tagged "GameController" must carry GameControl.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class HudUpdater : MonoBehaviour
{
    public GameObject pool;
    public Text coalAmountValue, scoreValue;

    private GameControl gameController;

    void Awake()
    {
        gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameControl>();
    }

    void Start()
    {
        StartCoroutine(hudUpdater());
    }

    IEnumerator hudUpdater()
    {
        while (true)
        {
            if (gameController.GameOver)
                yield break;
            // This is the value GameControl's GameoverChecker compares against 1, so the round
            // ends when the pool has no children left.
            GameControl.COUNT = pool.transform.childCount;
            coalAmountValue.text = GameControl.COUNT.ToString();
            scoreValue.text = gameController.Score.ToString();
            yield return new WaitForSeconds(0.1f);
        }
    }

    void Update()
    {

    }
}

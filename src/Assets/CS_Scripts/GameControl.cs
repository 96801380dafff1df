/*
 * Runs one round of play. Awake loads the multiplier, best score and sound setting and seeds COUNT
 * with 100. Start activates a random theme, applies the upgrade levels held in UpgradeController
 * and starts two coroutines: one reports score achievements, the other waits for COUNT to drop
 * below 1. COUNT is overwritten by HudUpdater with the pool's child count. At game over the score
 * becomes gold, totals and the best score are saved and posted, and the menu is shown. Pause and
 * resume work through Time.timeScale and the listener volume.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameControl : MonoBehaviour
{
    [HideInInspector]
    public bool GameOver;
    [HideInInspector]
    public int Score;

    /// <summary>
    /// Static state shared with other scripts: HudUpdater writes COUNT, and ScoreTrigger and
    /// MultipScoreGui read MULTIPLIER.
    /// </summary>
    public static int COUNT, MULTIPLIER, BESTSCORE;
    public static float SPEED;


    public GameObject gameOverMenu, pauseMenu, pauseButton, pool, uiHUD, uiControls;

    public Text scoreValue, bestScoreValue, roundGoldValue, totalGoldValue;

    public GameObject[] upgradedCoals, themes;

    private int rnd;

    private string toggleSound;
    private int gold;
    private AsyncOperation asyncLoadLevel;
    private Camera mainCamera;

    void Awake()
    {
        // Time.timeScale is global and Paused sets it to 0, so a scene reloaded from the pause
        // menu would otherwise stay frozen.
        Time.timeScale = 1;
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        // Defaults to 1 when nothing is saved. SetUpgrades overwrites it for point upgrade steps
        // 1–4.
        MULTIPLIER = PlayerPrefs.GetInt("MULTIPLIER", 1);
        BESTSCORE = PlayerPrefs.GetInt("BEST");
        Score = 0;
        // Starting at 100 keeps GameoverChecker from seeing zero before HudUpdater has written the
        // real pool count.
        COUNT = 100;

        toggleSound = PlayerPrefs.GetString("SOUND");
        // Only the exact string "OFF" mutes; an unset or other value leaves the volume as it is.
        if (toggleSound == "OFF")
            AudioListener.volume = 0.0f;
    }

    void Start()
    {
        SetupGame();
    }

    void SetupGame()
    {
        SetTheme();
        SetUpgrades();
        StartCoroutine(AchievementChecker());
        StartCoroutine(GameoverChecker());
    }

    void SetTheme()
    {
        // Integer Random.Range excludes the upper bound, so any index from 0 to Length-1 can be
        // picked.
        themes[Random.Range(0, themes.Length)].SetActive(true);
    }

    IEnumerator AchievementChecker()
    {
        while (true)
        {
            if (GameOver)
                yield break;

            // Each second only the band holding the current score is reported; for example, a
            // score of 3000 reports the 2500 achievement. A band the score skips between two
            // checks is not reported. UnlockAchievement ignores IDs already confirmed.
            if (Score >= 500 && Score < 2500)
                GooglePlayController.UnlockAchievement("achievement_500_points");
            else
            if (Score >= 2500 && Score < 5000)
                GooglePlayController.UnlockAchievement("achievement_2500_points");
            else
            if (Score >= 5000 && Score < 10000)
                GooglePlayController.UnlockAchievement("achievement_5000_points");
            else
            if (Score >= 10000 && Score < 20000)
                GooglePlayController.UnlockAchievement("achievement_10000_points");
            else
            if (Score >= 20000)
                GooglePlayController.UnlockAchievement("achievement_20000_points");

            yield return new WaitForSeconds(1);
        }
    }

    void SetUpgrades()
    {

        // Step n moves the first 5·n upgraded coals under the pool; step 3 adds 15. This raises
        // the pool's child count, which becomes COUNT. upgradedCoals must hold at least 5·n
        // entries, and steps outside 1–5 add none.
        if (UpgradeController.COAL_UPGRADE_STEP == 1)
        {
            for (int i = 0; i < 5; i++)
                upgradedCoals[i].transform.parent = pool.transform;
        }
        else
        if (UpgradeController.COAL_UPGRADE_STEP == 2)
        {
            for (int i = 0; i < 10; i++)
                upgradedCoals[i].transform.parent = pool.transform;
        }
        else
        if (UpgradeController.COAL_UPGRADE_STEP == 3)
        {
            for (int i = 0; i < 15; i++)
                upgradedCoals[i].transform.parent = pool.transform;
        }
        else
        if (UpgradeController.COAL_UPGRADE_STEP == 4)
        {
            for (int i = 0; i < 20; i++)
                upgradedCoals[i].transform.parent = pool.transform;
        }
        else
        if (UpgradeController.COAL_UPGRADE_STEP == 5)
        {
            for (int i = 0; i < 25; i++)
                upgradedCoals[i].transform.parent = pool.transform;
        }

        // For steps 1–4 the multiplier is step + 1. Any other step keeps the saved value.
        if (UpgradeController.POINT_UPGRADE_STEP == 1)
            MULTIPLIER = 2;
        else
        if (UpgradeController.POINT_UPGRADE_STEP == 2)
            MULTIPLIER = 3;
        else
        if (UpgradeController.POINT_UPGRADE_STEP == 3)
            MULTIPLIER = 4;
        else
        if (UpgradeController.POINT_UPGRADE_STEP == 4)
            MULTIPLIER = 5;

        // Runs in Start, after SlowDown.Awake has reset DROP_SPEED to -2, so the upgrade value is
        // the one that stays. A more negative value means a faster drop.
        if (UpgradeController.DROP_UPGRADE_STEP == 1)
            SlowDown.DROP_SPEED = -3;
        else
        if (UpgradeController.DROP_UPGRADE_STEP == 2)
            SlowDown.DROP_SPEED = -4;
        else
        if (UpgradeController.DROP_UPGRADE_STEP == 3)
            SlowDown.DROP_SPEED = -5;

        // SuperTrain arms when Random.Range(0, CHANCE) is 0, so this changes the odds from 1 in 20
        // to 1 in 10 or 1 in 5.
        if (UpgradeController.CHANCE_UPGRADE_STEP == 1)
            SuperTrain.CHANCE = 10;
        else
        if (UpgradeController.CHANCE_UPGRADE_STEP == 2)
            SuperTrain.CHANCE = 5;
    }

    IEnumerator GameoverChecker()
    {
        while (true)
        {
            // COUNT below 1 means the pool has no children left.
            if (COUNT < 1)
            {
                startGameover();
                yield break;
            }

            yield return new WaitForSeconds(1);
        }

    }

    public void AddScore(int amount)
    {
        Score += amount;
    }

    private IEnumerator LoadLevel(int lvlId)
    {
        asyncLoadLevel = Application.LoadLevelAsync(lvlId);
        asyncLoadLevel.allowSceneActivation = false;

        yield return asyncLoadLevel;
    }


    void startGameover()
    {
        GameOver = true;
        uiHUD.SetActive(false);
        uiControls.SetActive(false);

        // gold starts at 0 and integer division drops the remainder: a score of 1234 gives 123
        // round gold. With 500 saved, the stored total becomes 623.
        gold += Score / 10;
        roundGoldValue.text = gold.ToString();

        gold += PlayerPrefs.GetInt("GOLD");
        totalGoldValue.text = gold.ToString();

        PlayerPrefs.SetInt("GOLD", gold);
        PlayerPrefs.Save();

        // The check uses the saved total, not this round's gold.
        if (gold > 25000)
            GooglePlayController.UnlockAchievement("achievement_gold_master");

        if (Score > BESTSCORE)
        {
            BESTSCORE = Score;
            PlayerPrefs.SetInt("BEST", Score);
            PlayerPrefs.Save();
        }

        // Posts this round's score, not the best, along with the total gold.
        PostBestToLeaderboard();

        bestScoreValue.text = BESTSCORE.ToString();
        scoreValue.text = Score.ToString();
        gameOverMenu.SetActive(true);
    }

    void PostBestToLeaderboard()
    {
        GooglePlayController.PostToLeaderboard(Score, "leaderboard_highscore");
        GooglePlayController.PostToLeaderboard(gold, "leaderboard_most_gold");
    }

    public void Menu()
    {
        Application.LoadLevel(0);
    }

    public void Restart()
    {
        Application.LoadLevel(1);
    }

    public void Resume()
    {
        AudioListener.volume = 1f;
        pauseMenu.SetActive(false);

        pauseButton.SetActive(true);

        Time.timeScale = 1f;
    }

    public void Paused()
    {
        AudioListener.volume = 0f;
        pauseMenu.SetActive(true);

        pauseButton.SetActive(false);

        // WaitForSeconds uses scaled time, so every coroutine waiting on it pauses as well.
        Time.timeScale = 0.0f;
    }
}

/*
 * Wraps Unity's Social API. The sign-in button is shown while the local user is not authenticated
 * and hidden once Authenticate succeeds. Other scripts use the static helpers to report
 * achievements at 100 percent and to post leaderboard scores.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

public class GooglePlayController : MonoBehaviour
{

    public GameObject GoogleSignIn;
    /// <summary>
    /// Static, so it lasts across scenes and instances. Entries are added only on a successful
    /// report, so a failed unlock is sent again on the next call.
    /// </summary>
    static Dictionary<string, bool> mUnlockedAchievements =
        new Dictionary<string, bool>();

    void Awake()
    {
    }

    void Start()
    {
        GoogleSignIn.SetActive(!Social.localUser.authenticated);
    }

    void ActionPlayerDisconnected()
    {
    }

    public void GooglePlaySignIn()
    {
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
                GoogleSignIn.SetActive(false);
        });
    }

    public void LoadHighscore()
    {
        Social.ShowLeaderboardUI();
    }

    public void LoadAchievements()
    {
        Social.ShowAchievementsUI();
    }

    public static void UnlockAchievement(string achId)
    {
        // Skips IDs already confirmed, so per-second polling does not resend them.
        if (mUnlockedAchievements.ContainsKey(achId))
            return;
        Social.ReportProgress(achId, 100, (bool success) =>
        {
            if (success)
                mUnlockedAchievements[achId] = true;
        });
    }

    public static void IncrementAchievement(string achID)
    {

    }

    public static void PostToLeaderboard(int score, string id)
    {
        // The result is ignored, and a failed post is not retried.
        Social.ReportScore(score, id, (bool success) => { });
    }

    void OnDestroy()
    {
    }
}

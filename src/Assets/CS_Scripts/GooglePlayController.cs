using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

public class GooglePlayController : MonoBehaviour
{

    public GameObject GoogleSignIn;
    static Dictionary<string, bool> mUnlockedAchievements =
        new Dictionary<string, bool>();

    void Awake()
    {
    }

    void Start()
    {
    }

    void ActionPlayerDisconnected()
    {
    }

    public void GooglePlaySignIn()
    {
    }

    public void LoadHighscore()
    {
    }

    public void LoadAchievements()
    {
    }

    public static void UnlockAchievement(string achId)
    {
    }

    public static void IncrementAchievement(string achID)
    {

    }

    public static void PostToLeaderboard(int score, string id)
    {
    }

    void OnDestroy()
    {
    }
}

// Stand-in for the Unity engine's Social API: a plain local stand-in for Google Play Games services, one local player.
using System;
using System.Collections.Generic;

namespace UnityEngine.SocialPlatforms;

public class LocalUser
{
    public bool authenticated;

    public void Authenticate(Action<bool> callback)
    {
        authenticated = true;
        callback(true);
    }
}

public static class Social
{
    public static LocalUser localUser = new LocalUser();
    public static Dictionary<string, double> achievements = new Dictionary<string, double>();
    public static Dictionary<string, long> scores = new Dictionary<string, long>();

    public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
    {
        if (localUser.authenticated)
            achievements[achievementID] = progress;
        callback(localUser.authenticated);
    }

    public static void ReportScore(long score, string board, Action<bool> callback)
    {
        if (localUser.authenticated && (!scores.ContainsKey(board) || scores[board] < score))
            scores[board] = score;
        callback(localUser.authenticated);
    }

    public static void ShowAchievementsUI()
    {
        foreach (KeyValuePair<string, double> pair in achievements)
            Console.WriteLine("Achievement " + pair.Key + ": " + pair.Value);
    }

    public static void ShowLeaderboardUI()
    {
        foreach (KeyValuePair<string, long> pair in scores)
            Console.WriteLine("Leaderboard " + pair.Key + ": " + pair.Value);
    }
}

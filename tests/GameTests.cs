using System;
using System.IO;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    string prefs = Path.GetTempFileName();

    public GameTests()
    {
        Social.localUser.authenticated = false;
        Social.achievements.Clear();
        Social.scores.Clear();
        Game.Start(prefs);
    }

    static GameControl Play()
    {
        Game.Command("click Play");
        Game.Command("wait 3");
        return Game.Find("GameControl").GetComponent<GameControl>();
    }

    static Rigidbody2D Park(string train, float x)
    {
        Game.Find(train).transform.position = new Vector2(x, Game.Find(train).transform.position.y);
        Game.Find(train).GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        return Game.Find(train).GetComponent<Rigidbody2D>();
    }

    static void GameOver(int score)
    {
        Play().Score = score;
        Park("Train1", 20);
        Park("Train2", 20);
        Game.Command("open");
        Game.Command("wait 8");
    }

    static bool Playing(string name)
    {
        return Game.Find(name).GetComponent<AudioSource>().isPlaying;
    }

    [Fact]
    public void PlayStartsTheGameScene()
    {
        Assert.Contains("buttons: Play", Game.Screen());
        Game.Command("click Play");
        Game.Command("wait 1");
        Assert.Contains("CoalAmount: 100\nScore: 0", Game.Screen());
    }

    [Fact]
    public void TrainsCrossAndComeBackAndTheSuperTrainWaitsForItsChance()
    {
        SuperTrain.CHANCE = 1;
        Play();
        Rigidbody2D train = Park("Train2", 26);
        Game.Command("wait 0.1");
        Assert.InRange(Math.Abs(train.velocity.x), 3, 10);
        Assert.InRange(Math.Abs(train.transform.position.x), 13, 15);
        Rigidbody2D super = Game.Find("SuperTrain").GetComponent<Rigidbody2D>();
        Assert.Equal(30, Math.Abs(super.transform.position.x));
        Assert.Equal(0, super.velocity.x);
        Game.Command("wait 7.5");
        SuperTrain.CHANCE = 20;
        Assert.InRange(Math.Abs(super.velocity.x), 8, 10);
    }

    [Fact]
    public void CaughtCoalScoresAndGoesBackUpWhileMissedCoalIsLost()
    {
        GameControl game = Play();
        Park("Train1", 20);
        Park("Train2", -1.8f);
        Game.Command("open");
        Game.Command("wait 5");
        Assert.Contains("CoalAmount: 100\nScore: 100", Game.Screen());
        Park("Train2", 20);
        Game.Command("wait 5");
        Assert.Equal(0, game.pool.transform.childCount);
    }

    [Fact]
    public void GameOverPaysGoldAndKeepsTheBestScoreAcrossRuns()
    {
        PlayerPrefs.SetInt("GOLD", 50);
        GameOver(1234);
        Assert.Contains("buttons: Menu Restart\nScoreValue: 1234\nBestScoreValue: 1234\nRoundGold: 123\nTotalGold: 173", Game.Screen());
        Game.Command("click Restart");
        Game.Command("wait 1");
        Assert.Contains("CoalAmount: 100", Game.Screen());
        Game.Start(prefs);
        GameControl.BESTSCORE = 0;
        GameOver(20);
        Assert.Contains("BestScoreValue: 1234\nRoundGold: 2\nTotalGold: 175", Game.Screen());
        Game.Command("click Menu");
        Assert.Contains("buttons: Play", Game.Screen());
    }

    [Fact]
    public void PauseHoldsTheGameUntilResume()
    {
        Play();
        Game.Command("open");
        Game.Command("click Pause");
        Vector2 coal = Game.Find("Coal").transform.position;
        Game.Command("wait 2");
        Assert.Equal(coal, Game.Find("Coal").transform.position);
        Assert.Contains("buttons: Resume", Game.Screen());
        Assert.Equal(0, AudioListener.volume);
        Game.Command("click Resume");
        Game.Command("wait 1");
        Assert.NotEqual(coal, Game.Find("Coal").transform.position);
    }

    [Fact]
    public void WhistlesRockDropAndCartSoundsPlay()
    {
        Game.Command("click Play");
        bool rock = false, drop = false, cart = false, whistle = false;
        for (int i = 0; i < 15 * Application.targetFrameRate; i++)
        {
            if (i == 3 * Application.targetFrameRate)
            {
                Park("Train1", -1.8f);
                Park("Train2", 20);
                Game.Command("open");
            }
            Engine.Frame();
            rock |= Playing("Hopper");
            drop |= Playing("DropSound");
            cart |= Playing("Cart1");
            whistle |= Playing("Train1");
        }
        Assert.Equal((true, true, true, true), (rock, drop, cart, whistle));
    }

    [Fact]
    public void SoundSettingIsShownToggledAndKeptAcrossRuns()
    {
        Game.Command("click SoundOn");
        Assert.Contains("Play SoundOff Rate", Game.Screen());
        Game.Start(prefs);
        Assert.Contains("Play SoundOff Rate", Game.Screen());
        AudioListener.volume = 1;
        Play();
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void LinksOpenAndEscapeQuits()
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Game.Command("click Rate");
        Game.Command("click MoreGames");
        Game.Command("escape");
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.bridemex.coals100\nOpenURL https://play.google.com/store/search?q=RALLATOR%20Games&c=apps\nQuit", output.ToString());
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void ThemesTakeTurnsEveryTenSeconds()
    {
        string shown = "";
        for (int i = 0; i < 3; i++)
        {
            Game.Command("wait " + (i == 0 ? 5 : 10));
            foreach (string theme in new string[] { "Theme1", "Theme2", "Theme3" })
                if (Game.Find(theme) != null)
                    shown += theme;
        }
        Assert.Equal(18, shown.Length);
        Assert.Contains("Theme1", shown);
        Assert.Contains("Theme2", shown);
        Assert.Contains("Theme3", shown);
    }

    [Fact]
    public void UpgradesShowInTheNextGame()
    {
        PlayerPrefs.SetInt("GOLD", 1000);
        foreach (string upgrade in new string[] { "Coal", "Point", "Drop", "Chance" })
            Game.Command("click Upgrade" + upgrade);
        Play();
        SuperTrain.CHANCE = 20;
        Assert.Contains("CoalAmount: 105", Game.Screen());
        Assert.Contains("Cart1: 2\nCart3: 6\nCart5: 10\nCart1: 2\nCart3: 6\nCart5: 10\nCart20: 40", Game.Screen());
        Assert.Equal(-3, SlowDown.DROP_SPEED);
        Assert.Equal(600, PlayerPrefs.GetInt("GOLD"));
    }

    [Fact]
    public void PurchaseNeedsTheGoldStopsAtTheTopStepAndActsOncePerDelay()
    {
        PlayerPrefs.SetInt("GOLD", 350);
        PlayerPrefs.SetInt("CHANCE_UPGRADE_STEP", 2);
        Game.Command("click UpgradeChance");
        Game.Command("click UpgradeDrop");
        Game.Command("click UpgradeDrop");
        Assert.Equal((250, 1, 2), (PlayerPrefs.GetInt("GOLD"), UpgradeController.DROP_UPGRADE_STEP, UpgradeController.CHANCE_UPGRADE_STEP));
        Game.Find("UpgradeDrop").GetComponent<ButtonController>().noDelay = true;
        Game.Command("click UpgradeDrop");
        Game.Command("click UpgradeDrop");
        Assert.Equal((50, 2), (PlayerPrefs.GetInt("GOLD"), UpgradeController.DROP_UPGRADE_STEP));
    }

    [Fact]
    public void SignedInPlayUnlocksAchievementsOncePostsScoresAndShowsThem()
    {
        Game.Command("click SignIn");
        Assert.DoesNotContain("SignIn", Game.Screen());
        Play().Score = 500;
        Game.Command("wait 1.5");
        Assert.Equal(100, Social.achievements["achievement_500_points"]);
        Social.achievements.Clear();
        GameOver(500);
        Assert.Empty(Social.achievements);
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Game.Command("click Menu");
        Game.Command("click Rate");
        Game.Command("click MoreGames");
        Game.Command("click Leaderboard");
        Game.Command("click Achievements");
        Assert.Contains("Leaderboard leaderboard_highscore: 500\nLeaderboard leaderboard_most_gold: 50\n", output.ToString());
        Assert.Contains("Achievement achievement_promoter: 100\nAchievement achievement_2d_gamer: 100\n", output.ToString());
    }

    [Fact]
    public void WithoutSignInNothingIsRecorded()
    {
        Game.Command("click Rate");
        GameOver(500);
        Game.Command("click Menu");
        Assert.Contains("SignIn", Game.Screen());
        Assert.Empty(Social.achievements);
        Assert.Empty(Social.scores);
    }

    [Fact]
    public void BannerShowsAndThePageAdEveryFewGameOversAcrossRuns()
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        PlayerPrefs.SetInt("Current_AdShow_Count", 2);
        GameOver(0);
        Assert.Equal(3, PlayerPrefs.GetInt("Current_AdShow_Count"));
        Assert.DoesNotContain("Page ad", output.ToString());
        PlayerPrefs.Save();
        Game.Start(prefs);
        GameOver(0);
        Assert.Equal(0, PlayerPrefs.GetInt("Current_AdShow_Count"));
        Assert.Contains("Banner ad YOUR_BANNER_AD_UNIT_ID", output.ToString());
        Assert.Contains("Page ad YOUR_PAGE_AD_UNIT_ID", output.ToString());
    }
}

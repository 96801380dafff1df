using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    string prefs = Path.GetTempFileName();

    public GameTests()
    {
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
        Assert.NotNull(Game.Find("GameControl"));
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
        Assert.True(train.velocity.x * train.transform.position.x < 0);
        Assert.True(Game.Find("Train2").GetComponent<SpriteRenderer>().color.r < 1);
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
        Assert.Contains("buttons: Pause", Game.Screen());
    }

    [Fact]
    public void CartLabelsShowTheirAmounts()
    {
        Play();
        Assert.Contains("Cart1: 1\nCart3: 3\nCart5: 5\nCart1: 1\nCart3: 3\nCart5: 5\nCart20: 20", Game.Screen());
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
}

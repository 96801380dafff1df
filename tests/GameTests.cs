using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    public GameTests()
    {
        Game.Start(Path.GetTempFileName());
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
}

using UnityEngine;
using Xunit;

public class MenuTests : Game
{
    [Fact]
    public void NewGameOnNormalSavesTheSlotAndLoadsTheCutscenes()
    {
        MainMenuScene.Build();
        Run(0.5f);
        Click("[Campaign]");
        Click("[Begin The Escape]");
        Click("[Normal]");
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("LogNumber"));
        Assert.Equal(1000, PlayerPrefs.GetInt("Synthetics"));
        Assert.Equal(2, PlayerPrefs.GetInt("Difficulty"));
        Assert.False(PlayerPrefsX.GetBool("DualShot"));
        // The fader first fades in, then out, before the level is asked for.
        Assert.Empty(Host.Levels);
        Run(10);
        Assert.Equal(new[] { "0. Cutscenes" }, Host.Levels);
    }
}

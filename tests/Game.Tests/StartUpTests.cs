using UnityEngine;
using Xunit;

public class StartUpTests
{
    [Fact]
    public void StartsToTheMainMenu()
    {
        var contexts = App.Start();

        Assert.True(contexts.app.isAppInitialized);
        Assert.False(EngineHost.Find("AppSceneRoot").activeSelf);
        Assert.Equal("MainMenu", contexts.game.topModalEntity.view.Value.name);
    }
}

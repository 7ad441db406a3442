/*
 * Checks the main menu's three paths: Submit leaves for the pre-match panel, XButton opens
 * credits, and Cancel opens an exit prompt that Submit confirms.
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void SubmitLeavesTheMenuForThePreMatchPanel()
    {
        Press("Submit");
        Assert.Null(GameObject.Find("Menu Canvas"));
        Assert.Equal(1, Printed("[animator] Main Camera: Start"));
        Assert.Equal(1, Printed("[animator] Menu Microwave: Start"));
        // The pre-match panel appears between 1.7 and 1.8 s after Submit.
        Host.Run(1.7f);
        Assert.False(game.beforeMatch.activeSelf);
        Host.Run(0.1f);
        Assert.True(game.beforeMatch.activeSelf);
    }

    [Fact]
    public void CreditsOpenWithXButtonAndBlockSubmitUntilCancel()
    {
        var menu = Find<MenuCanvas>("Menu Canvas");
        Press("XButton");
        Assert.True(menu.creditPanel.activeSelf);
        // While credits are open, Submit neither hides the menu nor brings up the pre-match panel.
        Press("Submit");
        Host.Run(2f);
        Assert.True(menu.gameObject.activeSelf);
        Assert.False(game.beforeMatch.activeSelf);
        Press("Cancel");
        Assert.False(menu.creditPanel.activeSelf);
    }

    [Fact]
    public void CancelAsksBeforeSubmitQuits()
    {
        var menu = Find<MenuCanvas>("Menu Canvas");
        Press("Cancel");
        Assert.True(menu.exitPanel.activeSelf);
        // A second Cancel closes the prompt without quitting; quitting needs Cancel to reopen it
        // and then Submit.
        Press("Cancel");
        Assert.False(menu.exitPanel.activeSelf);
        Assert.False(Host.QuitCalled);
        Press("Cancel");
        Press("Submit");
        Assert.True(Host.QuitCalled);
    }
}

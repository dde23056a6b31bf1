/*
 * Checks the login scene's button labels, and that a server-tip event with versions 2.0 and 1.5
 * makes VersionTips show its message followed by 1.5 in color.
 */
using UnityEngine;
using Xunit;

public class LoginSceneTests
{
    [Fact]
    public void LoginSceneShowsItsButtonsAndTakesGameEvents()
    {
        Play.Start("login");

        LoginOptionView view = Object.FindObjectOfType<LoginOptionView>();
        Assert.Equal("Start Game", view.StartGameText.text);
        Assert.Equal("Account Login", view.AccountLoginText.text);

        EventCenter.HandleGameEvent(GameEventType.GAME_REQUEST_SERVERTIP_EVENT, new TipMsg("1500|1|A new version is out|2.0|1.5"));
        Play.Frames(3);

        VersionTips tips = Object.FindObjectOfType<VersionTips>();
        Assert.Equal("A new version is out\n<color=#a223e3>1.5</color>", tips.contentText.text);
    }
}

/*
 * Drives whole matches through button presses and simulated time, checking the GameManager's round
 * counter, timer, panels, time scale and spawner flags at each phase. Play starts from the
 * pre-match panel, and a round ends when its timer runs out. The third round's end brings up the
 * game over panel, and Submit there reloads the menu.
 */
using UnityEngine;
using Xunit;

public class MatchTests : SceneTest
{
    [Fact]
    public void SubmitOnThePreMatchPanelStartsRoundOneAfterTheCountdown()
    {
        // After the menu's Submit, two seconds let the pre-match panel become active before the
        // Submit that starts the countdown.
        Press("Submit");
        Host.Run(2f);
        Press("Submit");
        // A second press during the countdown starts nothing more.
        Press("Submit");
        Host.Run(2.9f);
        // Game music starts between 2.9 and 3.1 s into the countdown, and round stays 0 until a
        // further second has passed.
        Assert.Equal(0, Printed("gameMusic"));
        Host.Run(0.2f);
        Assert.Equal(1, Printed("[sound] Music plays gameMusic at volume 0.5"));
        Assert.Equal(0, game.round);
        Host.Run(1f);
        Assert.Equal(1, game.round);
        // The timer counts down from matchTime, so less than a second into round one it sits just
        // below it.
        Assert.InRange(game.time, game.matchTime - 1f, game.matchTime);
        Assert.True(game.GameInterfacePanel.activeSelf);
        Assert.False(game.beforeMatch.activeSelf);
        Assert.True(game.redPlayer.canMove && game.bluePlayer.canMove);
        Assert.True(game.foodSpawn.canSpawn && game.metalSpawn.canSpawn);
    }

    [Fact]
    public void ARoundEndsWhenItsTimeRunsOutAndXButtonStartsTheNext()
    {
        StartMatch();
        game.scoreManager.redScore = 7;
        // StartMatch leaves about 0.1 s played, so the label reads 49 about 10.1 s into the round.
        Host.Run(10f);
        Assert.Equal("49", game.timeUI.text);
        Host.Run(50f);
        Assert.True(game.EndRoundPanel.activeSelf);
        Assert.False(game.GameInterfacePanel.activeSelf);
        Assert.Equal("7", game.redScoreRound.text);
        Assert.Equal("0", game.blueScoreRound.text);
        Assert.Equal("1 x 0", game.roundStatus.text);
        // Ending the round resets the live score label to 0, while the round panel keeps the 7.
        Assert.Equal("0", game.scoreManager.redScoreUI.text);
        // The end-of-round panel freezes time; XButton restores timeScale to 1 and resets the
        // timer to matchTime.
        Assert.Equal(0f, Time.timeScale);
        Press("XButton");
        Assert.Equal(2, game.round);
        Assert.Equal(game.matchTime, game.time);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void TheThirdRoundCountsAndSubmitOnGameOverRestarts()
    {
        StartMatch();
        // Red, blue and red win the rounds in turn, so the status reads 2 x 1 and only red's
        // ribbon shows.
        var winners = new[] { (7, 0), (0, 7), (7, 0) };
        for (var i = 0; i < winners.Length; i++)
        {
            if (i > 0)
                Press("XButton");
            (game.scoreManager.redScore, game.scoreManager.blueScore) = winners[i];
            // Each 60.1 s run lets the round timer expire with the scores set just before it.
            Host.Run(60.1f);
        }
        Assert.Equal("2 x 1", game.roundStatus.text);
        Assert.False(game.roundStarted);
        Assert.True(game.GameoverPanel.activeSelf);
        Assert.False(game.foodSpawn.canSpawn || game.metalSpawn.canSpawn);
        Assert.True(game.redRibble.activeSelf);
        Assert.False(game.bluRibble.activeSelf);
        Assert.Equal(1, Count("Game Over Sound(Clone)"));
        Press("Submit");
        Assert.NotNull(GameObject.Find("Menu Canvas"));
        Assert.Equal(0, Find<GameManager>("GameController").round);
    }

    [Fact]
    public void BothStartButtonsInOneFramePauseAndResumeTheRound()
    {
        StartMatch();
        // One start button alone does nothing; both must be pressed in the same frame to toggle
        // the pause.
        Press("Joystick1Button7");
        Assert.Equal(1f, Time.timeScale);
        Press("Joystick1Button7", "Joystick2Button7");
        Assert.Equal(0f, Time.timeScale);
        var time = game.time;
        // While paused, the round timer does not advance.
        Host.Run(1f);
        Assert.Equal(time, game.time);
        Press("Joystick1Button7", "Joystick2Button7");
        Assert.Equal(1f, Time.timeScale);
    }
}

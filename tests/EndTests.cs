/*
 * Checks the end of a run and the pause and about panels. TouchMom moves the runner onto Mom's
 * position and steps one frame, which ends the run. The tests then check the sounds, the logged
 * movie, the saved score and book count, the shown panels and timeScale. They also follow the
 * RestGame, Continue, StopButton and about-panel Button clicks.
 */
using UnityEngine;
using Xunit;

public class EndTests : GameTest
{
    static void TouchMom(GameObject runner)
    {
        runner.transform.position = Named("Mom").transform.position;
        Engine.Step();
    }

    [Fact]
    public void TouchingMomSavesAndEndsTheRunAndRestartGoesBackToTheChoiceScreen()
    {
        var runner = StartRun();
        Game.ScoreMgr._Score = 7;
        Game.BookMgr._Book = 2;
        TouchMom(runner);
        AssertPlays(Game.AudioMgr._subAudioS_p, "Error", 0.8f);
        Assert.False(Game.AudioMgr._BgMusicAud_p.isPlaying);
        Assert.Contains("[movie] GameOver.mp4", Engine.Lines);
        Assert.Equal(7, PlayerPrefs.GetInt("Score"));
        Assert.Equal(2, PlayerPrefs.GetInt("Book"));
        Assert.Contains("GameOverUI", Shown());
        // With timeScale 0 the scaled clock stops, so nothing moves while GameOverUI is shown.
        Assert.Equal(0, Time.timeScale);

        Click("RestGame");
        Assert.Equal(1, Time.timeScale);
        AssertPlays(Game.AudioMgr._BgMusicAud_p, "choice_bgm", 0.3f);
        Assert.Equal(new[] { "ScoreUI", "BookUI", "ChoiceRoleUI" }, Shown());
        // Compared with == rather than Assert.Null, since a destroyed object compares equal to
        // null while the C# reference still exists.
        Assert.True(runner == null);

        Engine.Wait(0.5f);
        // Mom is gone after the restart and only comes back once StartGame is clicked.
        Assert.Null(Named("Mom"));
        Click("StartGame");
        Assert.NotNull(Game.RoleMgr.GetRole());
        Assert.NotNull(Named("Mom"));
    }

    [Fact]
    public void ContinueAfterTheGameSavesAndQuits()
    {
        TouchMom(StartRun());
        // Set after the run has ended, so the saved 9 shows that Continue saves the current score
        // itself.
        Game.ScoreMgr._Score = 9;
        Click("Continue");
        Assert.Equal(9, PlayerPrefs.GetInt("Score"));
        Assert.True(Engine.QuitAsked);
    }

    [Fact]
    public void TheStopButtonPausesAndContinueResumesEachTime()
    {
        StartRun();
        // Two rounds check that pausing and resuming still work after a first resume.
        for (int i = 0; i < 2; i++)
        {
            Click("StopButton");
            Assert.Contains("StopUI", Shown());
            Assert.Equal(0, Time.timeScale);
            Click("Continue");
            Assert.DoesNotContain("StopUI", Shown());
            Assert.Equal(1, Time.timeScale);
        }
    }

    [Fact]
    public void ThanksClosesTheAboutPanel()
    {
        Boot();
        Click("Button");
        Assert.Equal(new[] { "ChoiceRoleUI", "ScoreUI", "BookUI" }, Shown());
    }
}

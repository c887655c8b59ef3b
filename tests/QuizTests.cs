/*
 * Checks the quiz that an obstacle or dragon asks. AskedLetter confirms the question is shown with
 * time stopped. It then finds the table entry whose title and three options match MathUI's texts
 * and returns that entry's answer letter. The tests click the toggle named for a letter and check
 * that time resumes. They also check the sound, effects, book count, and the RightUI or ErrorUI
 * panel that closes within 1.1 seconds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class QuizTests : GameTest
{
    /// <summary>Waits for the question and finds its letter in the table by what MathUI shows.</summary>
    static string AskedLetter()
    {
        Assert.Equal(new[] { "ScoreUI", "BookUI", "ModalUI", "MathUI" }, Shown());
        Assert.Equal(0, Time.timeScale);
        var shown = Texts("MathUI");
        return Game.MyMathMgr.MathTable.Values
            .Single(m => new[] { m.title, m.options_a, m.options_b, m.options_c }.SequenceEqual(shown)).answer;
    }

    [Fact]
    public void ARightAnswerEarnsABookAndAnObstacleAsksOnceAPass()
    {
        StartRun();
        Engine.Wait(3);
        AssertPlays(Game.AudioMgr._subAudioS_p, "OpenBook", 1);
        Click("Toggle_" + AskedLetter());
        Assert.Equal(1, Time.timeScale);
        AssertPlays(Game.AudioMgr._subAudioS_p, "Right", 0.4f);
        Assert.NotNull(Named("RightEff(Clone)"));
        Assert.Equal(new[] { "1" }, Texts("BookUI"));
        Assert.Equal(new[] { "ScoreUI", "BookUI", "RightUI" }, Shown());
        Engine.Wait(1.1f);
        Assert.Equal(new[] { "ScoreUI", "BookUI" }, Shown());

        // Back in front of the runner without coming round: no question.
        var obstacle = Named("Obstacle").transform;
        obstacle.position = new Vector3(0, 1, 1);
        Engine.Wait(1);
        Assert.Equal(1, Time.timeScale);
        // Sent below z -15 for one frame, the obstacle comes round, and once it is back in front
        // it asks again.
        obstacle.position = new Vector3(0, 1, -15.1f);
        Engine.Step();
        obstacle.position = new Vector3(0, 1, 1);
        Engine.Wait(0.5f);
        Assert.Contains("MathUI", Shown());
    }

    [Fact]
    public void AWrongAnswerOnADragonCostsABookAndPushesTheRunnerBack()
    {
        var runner = StartRun();
        Named("Obstacle").SetActive(false);
        Named("Dragon").transform.position = new Vector3(0, 1, 1);
        Engine.Wait(0.5f);
        string right = AskedLetter();
        // The first of a, b and c that is not the answer gives a wrong choice.
        Click("Toggle_" + "abc".First(c => c.ToString() != right));
        Assert.Equal(1, Time.timeScale);
        // After the wrong answer the runner stands at z -1.5.
        Assert.Equal(-1.5f, runner.transform.position.z);
        Assert.NotNull(Named("StrikeEff(Clone)"));
        Assert.NotNull(Named("LightningEff(Clone)"));
        AssertPlays(Game.AudioMgr._subAudioS_p, "Error", 0.6f);
        // The book count goes from 0 to -1, so it can drop below zero.
        Assert.Equal(new[] { "-1" }, Texts("BookUI"));
        Assert.Equal(new[] { "ScoreUI", "BookUI", "ErrorUI" }, Shown());
        Engine.Wait(1.1f);
        Assert.Equal(new[] { "ScoreUI", "BookUI" }, Shown());
    }
}

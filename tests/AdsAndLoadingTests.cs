/*
 * Checks the rewarded ad button and the loading screen. The first test boots and clicks Ads, first
 * with the default Skipped result and then with ResultForTests set to Finished. It reads the score
 * from ScoreMgr, the ScoreUI panel and PlayerPrefs, then destroys and reopens ChoiceRoleUI and
 * clicks once more. The second test builds a Loading screen by hand and steps frames, recording
 * the slider each frame, until the engine reports an activated scene or 1000 frames pass.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class AdsAndLoadingTests : GameTest
{
    [Fact]
    public void AFinishedAdAddsAHundredAndSavesASkippedOneNothing()
    {
        Boot();
        Click("Ads");
        Assert.Contains("[ads] rewardedVideo shown: Skipped", Engine.Lines);
        Assert.Equal(0, Game.ScoreMgr._Score);

        Advertisement.ResultForTests = ShowResult.Finished;
        Click("Ads");
        Assert.Equal(100, Game.ScoreMgr._Score);
        Assert.Equal(new[] { "100" }, Texts("ScoreUI"));
        Assert.Equal(100, PlayerPrefs.GetInt("Score"));

        // A rebuilt screen's button is the only one rewarded.
        Game.UIMgr.DestroyUI("ChoiceRoleUI");
        Engine.Step();
        Game.UIMgr.OpenUI("ChoiceRoleUI", false);
        Engine.Wait(0.5f);
        Advertisement.ResultForTests = ShowResult.Finished;
        Click("Ads");
        // 100 from before plus one reward gives 200; a reward from two buttons would give 300.
        Assert.Equal(200, Game.ScoreMgr._Score);
    }

    [Fact]
    public void TheLoadingBarFillsOneHundredthAFrameAndThenTheLevelActivates()
    {
        var screen = new GameObject("Loading");
        var bar = new GameObject("Bar").AddComponent<Slider>();
        var loading = screen.AddComponent<Loading>();
        loading.m_pProgress = bar;
        var values = new List<float>();
        string activated = null;
        Engine.SceneActivated += scene => activated = scene;
        while (activated == null && values.Count < 1000)
        {
            Engine.Step();
            values.Add(bar.value);
        }
        Assert.Equal("Game level01", activated);
        // values[^2] is the reading from the frame before the one that activated the level, so the
        // bar reaches exactly 1 before activation.
        Assert.Equal(1f, values[^2]);
        // Each frame raises the bar by at most 0.0101, a hundredth plus a small float margin, and
        // never lowers it.
        for (int i = 1; i < values.Count; i++) Assert.InRange(values[i] - values[i - 1], 0f, 0.0101f);
    }
}

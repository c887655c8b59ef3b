/*
 * Checks start-up and the panel and sound managers. The first test saves a score and a book count,
 * boots and steps a single frame, checking the screens before the level preload finishes and again
 * after a half-second wait. The others open, close, destroy and reopen panels through UIMgr and
 * play a missing clip through AudioMgr.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void StartShowsTheSavedNumbersTheChoiceScreenAndPreloadsTheLevel()
    {
        PlayerPrefs.SetInt("Score", 42);
        PlayerPrefs.SetInt("Book", 3);
        Host.Boot();
        Engine.Step();
        Assert.Equal(new[] { "ChoiceRoleUI", "ScoreUI", "BookUI", "AboutUI" }, Shown());
        Assert.Equal(new[] { "42" }, Texts("ScoreUI"));
        Assert.Equal(new[] { "3" }, Texts("BookUI"));
        Assert.Contains("[movie] Start.mp4", Engine.Lines);
        Assert.Contains("[speaker] MainAudio_BGM plays choice_bgm at 0.3", Engine.Lines);
        Assert.Contains("Initialization failed: no store is on this machine", Engine.Lines);
        // StartGame cannot be pressed until SceneMgr.IsOk reports the preload done, half a second
        // later.
        Assert.False(Engine.CanPress(Named("StartGame")));

        Engine.Wait(0.5f);
        Assert.True(Game.SceneMgr.IsOk);
        Assert.True(Engine.CanPress(Named("StartGame")));
        Assert.Equal("Bear_01", Game._curRole.name);
        // 42 is under every threshold, so all 21 characters stand.
        Assert.Equal(21, Named("ShowRole(Clone)").transform.Find("RoleParent").childCount);
    }

    [Fact]
    public void ClosedPanelsAreReusedDestroyedOnesRebuiltAndUnknownOnesOnlyLogged()
    {
        Boot();
        var ui = Game.UIMgr;
        ui.OpenUI("GameOverUI", false);
        var panel = Host.ShownUIs().Last();
        // Disabling RestGame marks this panel instance, so reopening shows whether the same object
        // comes back.
        panel.transform.Find("RestGame").GetComponent<Button>().interactable = false;
        ui.CloseUI("GameOverUI");
        Assert.DoesNotContain("GameOverUI", Shown());

        ui.OpenUI("GameOverUI", false);
        // A closed panel is reused: it is the same object, and RestGame is still disabled.
        Assert.Same(panel, Host.ShownUIs().Last());
        Assert.False(Engine.CanPress(panel.transform.Find("RestGame").gameObject));

        ui.DestroyUI("GameOverUI");
        Engine.Step();
        // After DestroyUI and one frame the panel is gone, and the next OpenUI builds a new one
        // whose RestGame can be pressed.
        Assert.True(panel == null);
        ui.OpenUI("GameOverUI", false);
        Assert.True(Engine.CanPress(Host.ShownUIs().Last().transform.Find("RestGame").gameObject));

        ui.OpenUI("NoSuchUI", false);
        // An unknown panel name only adds this log line.
        Assert.Contains("no find this uiNoSuchUI", Engine.Lines);
    }

    [Fact]
    public void AnUnknownClipOnlyLogsAndLeavesTheSourceAsItWas()
    {
        Boot();
        var bgm = Game.AudioMgr._BgMusicAud_p;
        Game.AudioMgr.PlayAudio("NoSuchClip", bgm, 0.9f);
        // The source keeps playing choice_bgm at volume 0.3 after the failed call.
        AssertPlays(bgm, "choice_bgm", 0.3f);
        Assert.Contains("no find music", Engine.Lines);
    }
}

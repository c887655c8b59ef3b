/*
 * Checks the character picker and the start of a run. ShownCharacter returns the one active child
 * under RoleParent of the ShowRole clone. The first test clicks Back, Next and OK and compares
 * that child with GameManager._curRole and the saved index. The others check the runner RoleMgr
 * builds, including its parent, animator flag, music, panels and the ChoiceRoleUI position, and
 * that an unknown model name changes nothing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PickerTests : GameTest
{
    static string ShownCharacter()
    {
        var parent = Named("ShowRole(Clone)").transform.Find("RoleParent");
        // Single throws unless exactly one character is active, so this also checks that only the
        // picked one is visible.
        return Enumerable.Range(0, parent.childCount).Select(parent.GetChild).Single(c => c.gameObject.activeSelf).gameObject.name;
    }

    [Fact]
    public void TheSavedScoreUnlocksCharactersAndNextAndBackWrap()
    {
        PlayerPrefs.SetInt("Score", 250);
        Boot();
        // A saved score of 250 leaves 5 characters, against 21 for a score of 42 in StartTests.
        Assert.Equal(5, Named("ShowRole(Clone)").transform.Find("RoleParent").childCount);
        Assert.Equal("Bear_01(Clone)", ShownCharacter());

        // Back from the first of five wraps round to Bear_05, and Next from the last wraps to
        // Bear_01.
        Click("Back");
        Assert.Equal("Bear_05(Clone)", ShownCharacter());
        Assert.Equal("Bear_05", Game._curRole.name);
        AssertPlays(Game.AudioMgr._subAudioS_p, "Switch", 0.3f);
        Click("Next");
        Assert.Equal("Bear_01", Game._curRole.name);
        Click("Next");
        Assert.Equal("Bear_02(Clone)", ShownCharacter());
        Assert.Equal("Bear_02", Game._curRole.name);

        Click("OK");
        // Bear_02, the second character, is saved as 1, so the index starts at 0.
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedCharacterIndex"));
    }

    [Fact]
    public void StartGameRunsThePickedCharacter()
    {
        Boot();
        Click("Next");
        Click("StartGame");
        var runner = Game.RoleMgr.GetRole();
        Assert.Equal("Bear_02(Clone)", runner.name);
        Assert.Same(Game.transform.Find("RoleParent"), runner.transform.parent);
        Assert.Same(runner.GetComponent<Role>(), Game.RoleMgr._curRole_p);
        Assert.True(runner.GetComponent<Animator>().GetBool("isRun"));
        AssertPlays(Game.AudioMgr._BgMusicAud_p, "GameStart_bgm", 0.6f);
        Assert.Equal(new[] { "ScoreUI", "BookUI" }, Shown());
        // ChoiceRoleUI stays under the canvas, moved down to y -3000, while AboutUI is gone.
        Assert.Equal(-3000, Game.UIMgr._mainCanvas.transform.Find("ChoiceRoleUI(Clone)").localPosition.y);
        Assert.Null(Game.UIMgr._mainCanvas.transform.Find("AboutUI(Clone)"));
        Assert.NotNull(Named("Mom"));
    }

    [Fact]
    public void BuildRoleWithAnUnknownNameOnlyLogs()
    {
        var runner = StartRun();
        Game.RoleMgr.BuildRole("Dog_01");
        Assert.Same(runner, Game.RoleMgr.GetRole());
        Assert.Same(runner.GetComponent<Role>(), Game.RoleMgr._curRole_p);
        // The unknown name leaves the runner and RoleMgr's current role as they were and only logs
        // this line.
        Assert.Contains("No find model name: Dog_01", Engine.Lines);
    }
}

using System.Linq;
using UnityEngine;
using Xunit;

// The engine's world and the game's events are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a reset world and empty PlayerPrefs, and boots as the example does.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
    }

    protected static GameManager Game => GameManager.Instance;

    /// <summary>Boots and waits until the level has preloaded.</summary>
    protected static void Boot()
    {
        Host.Boot();
        Engine.Wait(0.5f);
    }

    /// <summary>Boots, starts a run with the shown character and returns the runner.</summary>
    protected static GameObject StartRun()
    {
        Boot();
        Assert.True(Host.Click("StartGame"));
        Engine.Step();
        return Game.RoleMgr.GetRole();
    }

    protected static void Click(string name)
    {
        Assert.True(Host.Click(name), name);
        Engine.Step();
    }

    protected static GameObject Named(string name) => Engine.Objects().FirstOrDefault(g => g.name == name);

    protected static string[] Shown() => Host.ShownUIs().Select(ui => ui.name.Replace("(Clone)", "")).ToArray();

    /// <summary>The texts of a shown panel.</summary>
    protected static string[] Texts(string ui) =>
        Host.ShownUIs().Single(u => u.name == ui + "(Clone)").transform.GetComponentsInChildren<UnityEngine.UI.Text>().Select(t => t.text).ToArray();

    protected static void AssertPlays(AudioSource source, string clip, float volume)
    {
        Assert.True(source.isPlaying);
        Assert.Equal(clip, source.clip.name);
        Assert.Equal(volume, source.volume);
    }
}

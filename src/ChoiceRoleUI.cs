/*
 * A role-choice panel that starts loading the game level in the background as soon as it is built.
 * Its start button stays inert until SceneMgr reports that the load has reached its ready point.
 * Clicking start lets the level scene activate, hides this panel, removes the about panel, spawns
 * the chosen role, sets it running and switches the background music.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class ChoiceRoleUI : UIBase
{
    private Button _StartGame;
    private Button _Ads;
    protected override void InstUI()
    {
        
        _StartGame = transform.Find("StartGame").GetComponent<Button>();
        _Ads = transform.Find("Ads").GetComponent<Button>();
        // Turning off the Button component makes clicks do nothing until Update turns it back on.
        _StartGame.enabled = false;
        GameManager.Instance.SceneMgr.StartLoadScene();
    }

    protected override void AddEventListener()
    {
        _StartGame.onClick.AddListener(StartGame);

        _Ads.onClick.AddListener(WatchAds);
    }

    private void WatchAds()
    {
    }

    private void Update()
    {
        // IsOk stays true once it is set, so after loading the button is re-enabled on every
        // frame.
        if (GameManager.Instance.SceneMgr.IsOk)
        {
            _StartGame.enabled = true;
        }
    }

    private void StartGame()
    {
        GameManager.Instance.SceneMgr.SceneOK();
        // CloseUI only moves the panel out of view, so the UI manager keeps it in its open set.
        GameManager.Instance.UIMgr.CloseUI("ChoiceRoleUI");
        GameManager.Instance.UIMgr.DestroyUI("AboutUI");
        GameManager.Instance.RoleMgr.BuildRole(GameManager.Instance._curRole.name);
        GameManager.Instance.RoleMgr._curRole_p.SetRun();
        GameManager.Instance.AudioMgr.PlayAudio(AudioMgr.GameStart_bgm, GameManager.Instance.AudioMgr._BgMusicAud_p, 0.6f);
    }

    protected override void Dispose()
    {
        _StartGame = null;
        _Ads = null;
    }

    protected override void RemoveEventListener()
    {
        _StartGame.onClick.RemoveListener(StartGame);
        _Ads.onClick.RemoveListener(WatchAds);
    }

    
}

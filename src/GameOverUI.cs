/*
 * A game-over panel with two buttons, and both first save the score and book data through
 * GameManager. Restart sets the time scale back to 1, begins loading both scenes and switches to
 * the choice music. It then removes the game-over and stop panels, destroys the current role and
 * reopens the role-choice panel. The other button quits the application.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverUI : UIBase
{
    private Button _gameStart;
    private Button _continue;
    
    protected override void InstUI()
    {
        _gameStart = transform.Find("RestGame").gameObject.GetComponent<Button>();
        _continue = transform.Find("Continue").gameObject.GetComponent<Button>();
    }

    protected override void AddEventListener()
    {
        _gameStart.onClick.AddListener(RestGame);
        _continue.onClick.AddListener(Continue);
    }

    private void RestGame()
    {
        GameManager.Instance.SaveScoreData();
        GameManager.Instance.SaveBookData();
        // A time scale of 1 is needed here, because scaled timers such as the feedback panels'
        // Invoke delays do not advance while the scale is zero.
        Time.timeScale = 1;
        // The role-choice load activates its scene as soon as it is ready, while the level load is
        // held back until SceneOK is called.
        GameManager.Instance.SceneMgr.StartLoadRoleScene();
        GameManager.Instance.SceneMgr.StartLoadScene();
        GameManager.Instance.AudioMgr.PlayAudio(AudioMgr.choice_bgm, GameManager.Instance.AudioMgr._BgMusicAud_p, 0.3f);
        GameManager.Instance.UIMgr.DestroyUI("GameOverUI");
        GameManager.Instance.UIMgr.DestroyUI("StopUI");
        Object.Destroy(GameManager.Instance.RoleMgr.GetRole());
        GameManager.Instance.UIMgr.OpenUI("ChoiceRoleUI", false);

    }

    private void Continue()
    {
        GameManager.Instance.SaveScoreData();
        GameManager.Instance.SaveBookData();
        // Both saves run before Application.Quit, which has no effect while running inside the
        // editor.
        Application.Quit();
    }

    protected override void Dispose()
    {
        _gameStart = null;
        _continue = null;
    }

    protected override void RemoveEventListener()
    {
        _gameStart.onClick.RemoveListener(RestGame);
        _continue.onClick.RemoveListener(Continue);
    }
}

/*
 * Shows the score in the child Text named show, rewriting it from ScoreMgr._Score each time
 * EventScore raises ScoreChange.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreUI : UIBase
{
    private Text _scoreShow;

    protected override void InstUI()
    {
        _scoreShow = transform.Find("show").GetComponent<Text>();
    }

    protected override void AddEventListener()
    {
        EventScore.ScoreChange += ScoreChangeFunc;
    }
    
    protected override void RemoveEventListener()
    {
        EventScore.ScoreChange -= ScoreChangeFunc;
    }

    protected override void Dispose()
    {
        _scoreShow = null;
    }

    private void ScoreChangeFunc()
    {
        _scoreShow.text = GameManager.Instance.ScoreMgr._Score.ToString();
    }

    /// <summary>
    /// A second removal does no harm, because removing a delegate that is not subscribed leaves the
    /// event unchanged.
    /// </summary>
    private void OnDestroy()
    {
        EventScore.ScoreChange -= ScoreChangeFunc;
    }
}

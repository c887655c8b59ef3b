/*
 * Holds the score; Inst loads the saved value and raises ScoreChange.
 */
using UnityEngine;

public class ScoreMgr : MonoBehaviour
{
    public int _Score { get; set; }

    public void Inst()
    {
        _Score = GameManager.Instance.LoadScore();
        EventScore.RaiseScoreChange();
    }
}

/*
 * Holds the stored book count and a static book-change event that other code can subscribe to and
 * raise.
 */
using UnityEngine;

public class EventBook
{
    public delegate void BookChangeHandle();
    public static event BookChangeHandle BookChange;
    public static void RaiseBookChange()
    {
        if (BookChange != null)
        {
            BookChange();
        }
    }
}

public class BookMgr : MonoBehaviour
{
    public int _Book { get; set; }

    public void Inst()
    {
        // GameManager.Instance must already be set when this runs.
        _Book = GameManager.Instance.LoadBook();
        EventScore.RaiseScoreChange();
    }
}

/*
 * Shows the book count in the child Text named show, rewriting it from BookMgr._Book each time
 * EventBook raises BookChange.
 */
using UnityEngine;
using UnityEngine.UI;

public class BookUI : UIBase
{
    private Text _BookShow;

    protected override void AddEventListener()
    {
        EventBook.BookChange += BookChangeFunc;
    }

    protected override void Dispose()
    {
        _BookShow = null;
    }

    protected override void InstUI()
    {
        _BookShow = transform.Find("show").GetComponent<Text>();
    }

    protected override void RemoveEventListener()
    {
        EventBook.BookChange -= BookChangeFunc;
    }

    private void BookChangeFunc()
    {
        _BookShow.text = GameManager.Instance.BookMgr._Book.ToString();
    }

    /// <summary>
    /// Removing the handler again here does no harm if RemoveEventListener already ran, because
    /// removing a delegate that is not subscribed leaves the event unchanged.
    /// </summary>
    private void OnDestroy()
    {
        EventBook.BookChange -= BookChangeFunc;
    }
}

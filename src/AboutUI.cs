/*
 * A UIBase panel with one button; clicking it has the UI manager destroy the panel stored under
 * the AboutUI key, which also removes it from the manager's set of open panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class AboutUI : UIBase
{
    private Button _thanks;

    protected override void AddEventListener()
    {
        _thanks.onClick.AddListener(Thanks);
    }

    private void Thanks()
    {
        GameManager.Instance.UIMgr.DestroyUI("AboutUI");
    }

    protected override void Dispose()
    {
        _thanks = null;
    }

    protected override void InstUI()
    {
        _thanks = transform.Find("Button").GetComponent<Button>();
    }

    protected override void RemoveEventListener()
    {
        _thanks.onClick.RemoveListener(Thanks);
    }
}

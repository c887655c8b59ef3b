using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pause panel opened by StopButton.
/// </summary>
public class StopUI : UIBase
{
    private Button _continue;

    protected override void InstUI()
    {
        _continue = transform.Find("Continue").GetComponent<Button>();
        // Opening the panel pauses the run.
        Time.timeScale = 0;
    }

    protected override void AddEventListener()
    {
        _continue.onClick.AddListener(Continue);
    }

    private void Continue()
    {
        Time.timeScale = 1;
        // Destroyed rather than closed, so the next open builds it again and pauses.
        GameManager.Instance.UIMgr.DestroyUI("StopUI");
    }

    protected override void Dispose()
    {
        _continue = null;
    }

    protected override void RemoveEventListener()
    {
        _continue.onClick.RemoveListener(Continue);
    }
}

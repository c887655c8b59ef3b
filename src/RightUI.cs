/*
 * A correct-answer feedback panel that removes itself through the UI manager one second of scaled
 * time after it is built.
 */
using UnityEngine;

public class RightUI : UIBase
{
    protected override void AddEventListener()
    {
    }

    protected override void Dispose()
    {
    }

    protected override void InstUI()
    {
        Invoke("CloseSelf", 1);
    }

    protected override void RemoveEventListener()
    {
    }

    private void CloseSelf()
    {
        GameManager.Instance.UIMgr.DestroyUI("RightUI");
    }
}

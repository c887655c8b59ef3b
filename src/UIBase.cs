using UnityEngine;

/// <summary>
/// Base of every panel that UIMgr opens by its type name.
/// </summary>
public abstract class UIBase : MonoBehaviour
{
    /// <summary>
    /// Finds the panel's parts first, so the listeners have something to attach to.
    /// </summary>
    public void Execute()
    {
        InstUI();
        AddEventListener();
    }

    public void DisposeAll()
    {
        RemoveEventListener();
        Dispose();
    }

    protected abstract void InstUI();

    protected abstract void AddEventListener();

    protected abstract void RemoveEventListener();

    protected abstract void Dispose();
}

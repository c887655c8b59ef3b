/*
 * Loads UI prefabs from Resources under UI/ into a table keyed by the name constants, and creates
 * panels on demand under the main canvas. Each new panel gets the UIBase subclass whose type name
 * equals its key, and Execute is called on it. Opened panels are tracked by name: closing only
 * moves a panel out of view so that reopening reuses it, while destroying removes it from the
 * tracked set. A shared modal object is shown or hidden alongside them. Inst must run first,
 * because it finds the canvas and the modal.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMgr : MonoBehaviour
{
    public const string ScoreUI = "ScoreUI";
    public const string GameOverUI = "GameOverUI";
    public const string ChoiceRoleUI = "ChoiceRoleUI";
    public const string MathUI = "MathUI";
    public const string RightUI = "RightUI";
    public const string ErrorUI = "ErrorUI";
    public const string BookUI = "BookUI";
    public const string AboutUI = "AboutUI";
    public const string StopUI = "StopUI";

    private GameObject _tempUI;
    /// <summary>
    /// The name of the panel that CloseUI is hiding, handed to MoveUI through this field.
    /// </summary>
    private string _curMoveUI = "";

    /// <summary>
    /// The component added by the most recent OpenUI that created a panel; reopening an existing
    /// panel does not change it.
    /// </summary>
    public UIBase _curUI { get; set; }
    public Dictionary<string, GameObject> UIGroup = new Dictionary<string, GameObject>();
    /// <summary>
    /// Maps each name to its live instance for every panel created and not yet destroyed, hidden
    /// ones included.
    /// </summary>
    private Dictionary<string, GameObject> _curOpenUIGroup = new Dictionary<string, GameObject>();

    public void Inst()
    {
        LoadUIRes();

        _mainCanvas = transform.Find("Canvas").GetComponent<Canvas>();
        _modal = _mainCanvas.transform.Find("ModalUI").gameObject;
        // The modal starts out hidden.
        MoveUIPos(_modal, false);
    }

    private void LoadUIRes()
    {
        UIGroup.Clear();

        _tempUI = Resources.Load(string.Format("{0}{1}", "UI/", ScoreUI)) as GameObject;
        UIGroup.Add(ScoreUI, _tempUI);

        _tempUI = Resources.Load(string.Format("{0}{1}", "UI/", GameOverUI)) as GameObject;
        UIGroup.Add(GameOverUI, _tempUI);

        _tempUI = Resources.Load(string.Format("{0}{1}", "UI/", ChoiceRoleUI)) as GameObject;
        UIGroup.Add(ChoiceRoleUI, _tempUI);

        _tempUI = Resources.Load(string.Format("{0}{1}", "UI/", MathUI)) as GameObject;
        UIGroup.Add(MathUI, _tempUI);

        _tempUI = Resources.Load(string.Format("{0}{1}", "UI/", RightUI)) as GameObject;
        UIGroup.Add(RightUI, _tempUI);

        _tempUI = Resources.Load(string.Format("{0}{1}", "UI/", ErrorUI)) as GameObject;
        UIGroup.Add(ErrorUI, _tempUI);

        _tempUI = Resources.Load(string.Format("{0}{1}", "UI/", BookUI)) as GameObject;
        UIGroup.Add(BookUI, _tempUI);

        _tempUI = Resources.Load(string.Format("{0}{1}", "UI/", AboutUI)) as GameObject;
        UIGroup.Add(AboutUI, _tempUI);

        _tempUI = Resources.Load(string.Format("{0}{1}", "UI/", StopUI)) as GameObject;
        UIGroup.Add(StopUI, _tempUI);
    }

    public Canvas _mainCanvas;
    private GameObject _modal;
    private GameObject _tempCreatUI;

    public void OpenUI(string uiname, bool isShowModal, bool playAni = false)
    {
        if (_modal != null)
        {
            MoveUIPos(_modal, isShowModal);
        }

        // A panel that is already open, even a hidden one, is brought back to y 0 and made the
        // last child of the canvas, and Execute is not called again.
        if (_curOpenUIGroup.ContainsKey(uiname))
        {
            MoveUIPos(_curOpenUIGroup[uiname],true);
            return;
        }

        if (UIGroup.ContainsKey(uiname))
        {
            _tempCreatUI = Instantiate(UIGroup[uiname]);
            _tempCreatUI.transform.SetParent(_mainCanvas.transform);
            _tempCreatUI.transform.localPosition = Vector3.zero;
            _tempCreatUI.transform.localScale = Vector3.one;

            // Type.GetType resolves the class from the key, so each key must match the name of a
            // UIBase subclass; for example, the MathUI key adds the MathUI component.
            _curUI = _tempCreatUI.AddComponent(System.Type.GetType(uiname)) as UIBase;
            _curUI.Execute();

            _curOpenUIGroup.Add(uiname, _tempCreatUI);
        }
        else
        {
            Debug.Log("no find this ui" + uiname);
        }
    }

    public void CloseUI(string uiname, bool playAni = false)
    {
        if (_curOpenUIGroup.ContainsKey(uiname))
        {
            _curMoveUI = uiname;
            MoveUI();
        }
    }

    private void MoveUI()
    {
        MoveUIPos(_curOpenUIGroup[_curMoveUI], false);
        if (_modal != null)
        {
            MoveUIPos(_modal, false);
        }
    }

    /// <summary>
    /// Showing a panel re-parents it to the canvas, which makes it the last sibling so that it
    /// draws on top. Hiding moves it 3000 units down, and MathUI checks for that offset through its
    /// local y.
    /// </summary>
    private void MoveUIPos(GameObject ui, bool isShow)
    {
        if (isShow)
        {
            ui.transform.SetParent(null);
            ui.transform.SetParent(_mainCanvas.transform);
            ui.transform.localPosition = Vector3.zero;
        }
        else
        {
            ui.transform.localPosition = new Vector3(0, -3000.0f, 0);
        }
    }

    /// <summary>
    /// Also hides the modal; names that are not open are ignored. Unity's Destroy takes effect at
    /// the end of the frame, but the name leaves the table at once, so an OpenUI later in the same
    /// frame creates a fresh panel.
    /// </summary>
    public void DestroyUI(string uiname)
    {
        if (_modal != null)
        {
            MoveUIPos(_modal, false);
        }

        if(_curOpenUIGroup.ContainsKey(uiname))
        {
            Destroy(_curOpenUIGroup[uiname]);
            _curOpenUIGroup.Remove(uiname);
        }
    }

    public void DestroyAllUI()
    {
        // DisposeAll is called only on the component of the most recently created panel; every
        // tracked panel object is then destroyed and the table is emptied.
        _curUI.DisposeAll();
        foreach(KeyValuePair<string, GameObject> ui in _curOpenUIGroup)
        {
            Destroy(_curOpenUIGroup[ui.Key]);

        }
        _curOpenUIGroup.Clear();
    }
}

/*
 * Loads the ShowRole prefab and places one copy under the child ChoiceRoleParent; Inst must run
 * before BuildShowChoice.
 */
using UnityEngine;

public class ChoiceRoleMgr : MonoBehaviour
{
    private Transform _ChoiceRoleParent;

    private GameObject _showRolePrefab;

    private ChoiceRole _ch;

    private GameObject _choice;
    public void Inst()
    {
        _ChoiceRoleParent=transform.Find("ChoiceRoleParent");
        _showRolePrefab=Resources.Load("Prefabs/ShowRole") as GameObject;
    }

    public void BuildShowChoice()
    {
        _choice=Instantiate(_showRolePrefab,_ChoiceRoleParent);
        // Resets position and scale so the copy sits exactly on the parent.
        _choice.transform.localPosition=Vector3.zero;
        _choice.transform.localScale=Vector3.one;
    }
}

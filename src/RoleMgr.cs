/*
 * Keeps a table of role prefabs, loaded from Resources under Role/ and keyed by the name
 * constants, and spawns one on request as a child of RoleParent with a Role component attached.
 * Inst must run before BuildRole, because BuildRole only finds names that Inst has put in the
 * table. The most recently spawned object and its Role component are kept so that other panels can
 * reach the current role.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoleMgr : MonoBehaviour
{
    /// <summary>
    /// Holds each loaded prefab only until it is added to the table.
    /// </summary>
    private GameObject _tempRole;
    /// <summary>
    /// The most recently built instance; each successful BuildRole overwrites this reference
    /// without destroying the previous object.
    /// </summary>
    private GameObject _Role;

    /// <summary>
    /// Each constant serves both as the key in RoleGroup and as the prefab name under the Role/
    /// resource path.
    /// </summary>
    public const string Bear_01 = "Bear_01";
    public const string Bear_02 = "Bear_02";
    public const string Bear_03 = "Bear_03";
    public const string Bear_04 = "Bear_04";
    public const string Bear_05 = "Bear_05";
    public const string Bear_06 = "Bear_06";
    public const string Bear_07 = "Bear_07";
    public const string Bunny_01 = "Bunny_01";
    public const string Bunny_02 = "Bunny_02";
    public const string Bunny_03 = "Bunny_03";
    public const string Bunny_04 = "Bunny_04";
    public const string Bunny_05 = "Bunny_05";
    public const string Bunny_06 = "Bunny_06";
    public const string Cat_01 = "Cat_01";
    public const string Cat_02 = "Cat_02";
    public const string Cat_03 = "Cat_03";
    public const string Cat_04 = "Cat_04";
    public const string Cat_05 = "Cat_05";
    public const string Cat_06 = "Cat_06";
    public const string Cat_07 = "Cat_07";
    public const string Ami = "Ami";
    /// <summary>
    /// The Role component added to the latest instance; it stays null until a build succeeds.
    /// </summary>
    public Role _curRole_p { get; private set; }
    public Transform _roleParent { get; private set; }
    /// <summary>
    /// Maps each name to its prefab; if Resources.Load finds nothing, the stored value is null
    /// because the as cast yields null.
    /// </summary>
    private Dictionary<string, GameObject> RoleGroup = new Dictionary<string, GameObject>();

    public void Inst()
    {
        // Clearing the table first lets Inst run again without Dictionary.Add throwing on
        // duplicate keys.
        RoleGroup.Clear();
        _roleParent = transform.Find("RoleParent");

        // For example, Bear_01 loads the resource path Role/Bear_01; all 21 entries below follow
        // this same load-then-add pattern.
        _tempRole = Resources.Load(string.Format("{0}{1}", "Role/", Bear_01)) as GameObject;
        RoleGroup.Add(Bear_01,_tempRole);

        _tempRole = Resources.Load(string.Format("{0}{1}", "Role/", Bear_02)) as GameObject;
        RoleGroup.Add(Bear_02, _tempRole);

        _tempRole = Resources.Load(string.Format("{0}{1}", "Role/", Bear_03)) as GameObject;
        RoleGroup.Add(Bear_03, _tempRole);

        _tempRole = Resources.Load(string.Format("{0}{1}", "Role/", Bear_04)) as GameObject;
        RoleGroup.Add(Bear_04, _tempRole);

        _tempRole = Resources.Load(string.Format("{0}{1}", "Role/", Bear_05)) as GameObject;
        RoleGroup.Add(Bear_05, _tempRole);

        _tempRole = Resources.Load(string.Format("{0}{1}", "Role/", Bear_06)) as GameObject;
        RoleGroup.Add(Bear_06, _tempRole);

        _tempRole = Resources.Load(string.Format("{0}{1}", "Role/", Bear_07)) as GameObject;
        RoleGroup.Add(Bear_07, _tempRole);


        _tempRole = Resources.Load(string.Format("{0}{1}", "Role/", Bunny_01)) as GameObject;
        RoleGroup.Add(Bunny_01, _tempRole);

        _tempRole = Resources.Load(string.Format("{0}{1}", "Role/", Bunny_02)) as GameObject;
        RoleGroup.Add(Bunny_02, _tempRole);

        _tempRole = Resources.Load(string.Format("{0}{1}", "Role/", Bunny_03)) as GameObject;
        RoleGroup.Add(Bunny_03, _tempRole);

        _tempRole = Resources.Load(string.Format("{0}{1}", "Role/", Bunny_04)) as GameObject;
        RoleGroup.Add(Bunny_04, _tempRole);

        _tempRole = Resources.Load(string.Format("{0}{1}", "Role/", Bunny_05)) as GameObject;
        RoleGroup.Add(Bunny_05, _tempRole);

        _tempRole = Resources.Load(string.Format("{0}{1}", "Role/", Bunny_06)) as GameObject;
        RoleGroup.Add(Bunny_06, _tempRole);


        _tempRole = Resources.Load(string.Format("{0}{1}", "Role/", Cat_01)) as GameObject;
        RoleGroup.Add(Cat_01, _tempRole);

        _tempRole = Resources.Load(string.Format("{0}{1}", "Role/", Cat_02)) as GameObject;
        RoleGroup.Add(Cat_02, _tempRole);

        _tempRole = Resources.Load(string.Format("{0}{1}", "Role/", Cat_03)) as GameObject;
        RoleGroup.Add(Cat_03, _tempRole);

        _tempRole = Resources.Load(string.Format("{0}{1}", "Role/", Cat_04)) as GameObject;
        RoleGroup.Add(Cat_04, _tempRole);

        _tempRole = Resources.Load(string.Format("{0}{1}", "Role/", Cat_05)) as GameObject;
        RoleGroup.Add(Cat_05, _tempRole);

        _tempRole = Resources.Load(string.Format("{0}{1}", "Role/", Cat_06)) as GameObject;
        RoleGroup.Add(Cat_06, _tempRole);

        _tempRole = Resources.Load(string.Format("{0}{1}", "Role/", Cat_07)) as GameObject;
        RoleGroup.Add(Cat_07, _tempRole);


        _tempRole = Resources.Load(string.Format("{0}{1}","Role/",Ami)) as GameObject;
        RoleGroup.Add(Ami, _tempRole);


    }

    /// <summary>
    /// An unknown name only logs a message and leaves _Role and _curRole_p as they were.
    /// </summary>
    public void BuildRole(string name)
    {

        if (RoleGroup.ContainsKey(name))
        {
            // Instantiating with a parent places the copy under RoleParent; local position and
            // scale are then reset so it sits at the parent's origin at unit scale.
            _Role = Instantiate(RoleGroup[name], _roleParent);
            _Role.transform.localPosition = Vector3.zero;
            _Role.transform.localScale = Vector3.one;

            // A fresh Role component is added to every new instance and becomes the current one.
            _curRole_p = _Role.AddComponent<Role>();
        }
        else
        {
            Debug.Log("No find model name: " + name);
        }
    }
    /// <summary>
    /// Returns the prefab itself, not an instance; unlike BuildRole, the indexer throws
    /// KeyNotFoundException for a name that is not in the table.
    /// </summary>
    public GameObject ShowRoleGroup(string name)
    {
        return RoleGroup[name];
    }

    /// <summary>
    /// Returns null before any build; after the object is destroyed, Unity's equality override
    /// makes it compare equal to null.
    /// </summary>
    public GameObject GetRole()
    {
        return _Role;
    }
}

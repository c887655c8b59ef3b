using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 特效管理
/// </summary>
public class EffectMgr : MonoBehaviour
{
    /// <summary>
    /// Values are prefab names under Resources/Effect.
    /// </summary>
    public const string DountEff = "DountEff";
    public const string WindEff = "WindEff";
    public const string RightEff = "RightEff";
    public const string StrikeEff = "StrikeEff";
    public const string LightningEff = "LightningEff";

    private Dictionary<string, GameObject> _Effects = new Dictionary<string, GameObject>();

    public void Inst()
    {
        // Cleared first because Add throws on duplicate keys if Inst runs again.
        _Effects.Clear();
        foreach (string effName in new[] { DountEff, WindEff, RightEff, StrikeEff, LightningEff })
        {
            _Effects.Add(effName, Resources.Load(string.Format("{0}{1}", "Effect/", effName)) as GameObject);
        }
    }

    /// <summary>
    /// Builds the effect at a world position; the Effect on it removes it later.
    /// </summary>
    public void BuildEffect(string effName, Vector3 pos)
    {
        if (_Effects.ContainsKey(effName))
        {
            GameObject eff = Instantiate(_Effects[effName]);
            eff.transform.position = pos;
        }
        else
        {
            Debug.Log("no find effect " + effName);
        }
    }
}

/*
 * Spawns a WindEff effect at this position one second after Start and then every ten seconds.
 */
using UnityEngine;

public class Wind : MonoBehaviour
{
    private void Start()
    {
        InvokeRepeating("GetWind",1,10);
    }

    private void GetWind()
    {
        GameManager.Instance.EffectMgr.BuildEffect("WindEff",transform.position);
    }
}

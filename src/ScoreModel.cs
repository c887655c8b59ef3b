/*
 * Defines a static score-change event and a pickup that scrolls toward -z, gives one point when
 * the player touches it and respawns ahead in one of three lanes.
 */
using UnityEngine;

public static class EventScore
{
    public delegate void ScoreChangeHandle();
    public static event ScoreChangeHandle ScoreChange;
    public static void RaiseScoreChange()
    {
        if (ScoreChange != null)
        {
            ScoreChange();
        }
    }
}
public class ScoreModel : MonoBehaviour
{
    private float _x;
    [SerializeField] private float Speed =2;
    private float _y=1.33f;
    private float _z=20f;
    private void Update()
    {
        transform.position +=Vector3.back*Time.deltaTime*Speed;
        // Passing z -10 untouched also respawns it.
        if(transform.position.z <-10)
        {
            Change();
        }
    }
    void Change()
    {
        // Random.Range with ints excludes the maximum, so this picks 1, 2 or 3.
        int _tempRandom =Random.Range(1,4);
        _z = Random.Range(20f, 30f);
        switch (_tempRandom)
        {
            case 1:
                _x=0;
                _y=0.3f;
                break;
            case 2:
                // Lane 2 keeps the previous height, 0.3 or 1.33.
                _x=0.4f;
                break;
            case 3:
                _x=-0.4f;
                _y=1.33f;
                break;
        }
        transform.position=new Vector3(_x,_y,_z);
    }
    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            GameManager.Instance.EffectMgr.BuildEffect("DountEff",other.transform.position);
            GameManager.Instance.AudioMgr.PlayAudio(AudioMgr.Score,GameManager.Instance.AudioMgr._subAudioS_p, 1);
            GameManager.Instance.ScoreMgr._Score+=1;
            // Listeners read the new score after the event; Change then moves the pickup away.
            EventScore.RaiseScoreChange();
            Change();
        }
    }
}

/*
 * Moves an obstacle toward -z, respawns it ahead at local x 0, y 1 and z in [7, 15] after it
 * passes z -15 or falls below y -3, and on a player hit opens MathUI and pauses time.
 */
using UnityEngine;

public class Obstacles : MonoBehaviour
{
    [SerializeField] private float Speed =2;
    private float _pos;
    private bool isCollis =true;

    private void Update()
    {
        _pos=Random.Range(7f,15f);
        transform.position +=Vector3.back*Time.deltaTime*Speed;
        if(transform.position.z<-15 || transform.position.y<-3)
        {
            isCollis=true;
            transform.localPosition=new Vector3(0,1.0f,_pos);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if(isCollis)
        {
            if(collision.gameObject.tag=="Player")
            {
                GameManager.Instance.AudioMgr.PlayAudio(AudioMgr.OpenBook,GameManager.Instance.AudioMgr._subAudioS_p, 1f);
                GameManager.Instance.UIMgr. OpenUI("MathUI",true,false);
                Time.timeScale=0f;
                // Stays off until the next respawn, so one pass opens the quiz once.
                isCollis=false;
            }
        }
    }
}

/*
 * Moves an obstacle toward -z, respawns it ahead once it passes or falls, and on a player hit
 * opens MathUI and pauses time.
 */
using UnityEngine;

public class Dragon : MonoBehaviour
{
    [SerializeField] private float Speed =2;
    private float _pos;
    private bool isCollis =true;
    private float _x;
    private void Update()
    {
        // Drawn every frame but used only on respawn: local x in [-0.4, 0.4], y 1, z in [15, 30].
        _pos=Random.Range(15f,30f);
        _x = Random.Range(-0.4f, 0.4f);
        transform.position +=Vector3.back*Time.deltaTime*Speed; 
        if(transform.position.z<-15 || transform.position.y<-3)
        {
            isCollis=true;
            transform.localPosition=new Vector3(_x,1,_pos);
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if(isCollis)
        {
            if(collision.gameObject.tag=="Player")
            {
                GameManager.Instance.AudioMgr.PlayAudio(AudioMgr.OpenBook,GameManager.Instance.AudioMgr._subAudioS_p, 1f);
                GameManager.Instance.UIMgr.OpenUI("MathUI",true,false);
                // With timeScale 0 deltaTime is 0, so movement stops; isCollis stays false until
                // the next respawn.
                Time.timeScale=0f;
                isCollis=false;
            }
        }
    }
}

/*
 * Drives the player character of a three-lane runner: swipes read in OnGUI become jumps or lane
 * changes, collisions with ground reset the jump count, and touching a "Mom"-tagged trigger ends
 * the game. Jump and lane state live in m_jumpCount and m_lane, which only the swipe handlers and
 * ground collision change. Audio, saving and UI go through GameManager.Instance.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class Role : MonoBehaviour
{
    private Animator role_Ani;
    private float JumpSpeed = 3.5f;
    private float SecondJumpSpeed = 4;
    /// <summary>
    /// Counts jumps since last touching ground; Jump allows at most two, and OnCollisionEnter
    /// resets it to 0.
    /// </summary>
    private int m_jumpCount;
    private Rigidbody role_rig;
    private float _laneOffset = 0.4f;
    /// <summary>
    /// Lane index: 0 is x=0, 1 is x=+_laneOffset, -1 is x=-_laneOffset.
    /// </summary>
    private int m_lane = 0;
    private Vector2 touchFirst = Vector2.zero; //滑动起始坐标
    private Vector2 touchSecond = Vector2.zero;//滑动后坐标
    public float slidingDistance = 80f;//滑动距离参数

    void Awake()
    {
        //拿到组件
        role_Ani = this.gameObject.GetComponent<Animator>();
        // Both components must be on this same object, or the later calls on role_Ani and role_rig
        // will fail.
        role_rig = this.gameObject.GetComponent<Rigidbody>();
    }
    //奔跑切换
    public void SetRun()
    {
        role_Ani.SetBool("isRun", true);
    }

    private void Update()
    {
    }
    //角色跳动
    void Jump()
    {
        if (m_jumpCount == 0)
        {
            GameManager.Instance.AudioMgr.PlayAudio(AudioMgr.Play_Jump,GameManager.Instance.AudioMgr._subAudioS_p,0.5f);
            role_Ani.SetBool("IsJumping1", true);    /* 角色动画切换 */
            //设置一个速度         
            role_rig.velocity = new Vector3(0, JumpSpeed, 0);
            m_jumpCount++;
        }
        else if (1 == m_jumpCount)
        {
            GameManager.Instance.AudioMgr.PlayAudio(AudioMgr.Play_Jump,GameManager.Instance.AudioMgr._subAudioS_p,0.5f);
            role_Ani.SetBool("IsJumping2", true);
            // The second jump replaces the current velocity outright rather than adding to it, so
            // its height does not depend on the first jump.
            role_rig.velocity = new Vector3(0, SecondJumpSpeed, 0);
            m_jumpCount++;
        }
    }
    //角色左移
    void MoveLeft()
    {
        if (m_lane == 0)
        {
            role_rig.transform.position = new Vector3(_laneOffset, role_rig.transform.position.y, role_rig.transform.position.z);
            m_lane = 1;
        }
        // This check must stay after the lane 0 branch: if it came first, lane -1 would become 0
        // and then 1 in one call, skipping a lane.
        if (m_lane == -1)
        {
            role_rig.transform.position = new Vector3(0, role_rig.transform.position.y, role_rig.transform.position.z);
            m_lane = 0;
        }
    }
    //角色右移
    void MoveRight()
    {
        //当m_lane等于0时 设置m_lane为-1
        if (m_lane == 0)
        {
            role_rig.transform.position = new Vector3(-_laneOffset, role_rig.transform.position.y, role_rig.transform.position.z);
            m_lane = -1;
        }
        //当m_lane等于1时 设置为0
        if (m_lane == 1)
        {
            role_rig.transform.position = new Vector3(0, role_rig.transform.position.y, role_rig.transform.position.z);
            m_lane = 0;
        }
    }

    //触碰，地面检测
    void OnCollisionEnter(Collision collision)
    {
        // Any ground contact re-enables both jumps, even a side hit against a ground-tagged
        // object.
        if (collision.gameObject.tag == "Ground")
        {
            role_Ani.SetBool("IsJumping1", false);
            role_Ani.SetBool("IsJumping2", false);
            m_jumpCount = 0;
        }
    }
    //肉体触碰，游戏结束 游戏角色死亡 播放结束视频
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Mom")
        {
            GameManager.Instance.AudioMgr.PlayAudio(AudioMgr.Error, GameManager.Instance.AudioMgr._subAudioS_p,0.8f);
            GameManager.Instance.AudioMgr.StopAudio(AudioMgr.GameStart_bgm, GameManager.Instance.AudioMgr._BgMusicAud_p);
            Handheld.PlayFullScreenMovie("GameOver.mp4", Color.black, FullScreenMovieControlMode.Hidden);
            GameManager.Instance.SaveScoreData();
            GameManager.Instance.SaveBookData();
            PlayerDie();
        }
    }
    //人物死亡，打开游戏结束面板，游戏暂停
    private void PlayerDie()
    {
        //打开游戏结束面板，时间暂停
        GameManager.Instance.UIMgr.OpenUI("GameOverUI", false, false);
        // A time scale of 0 freezes physics and time-scaled motion until something restores it.
        Time.timeScale = 0;
    }

    private void OnGUI()
    {
        if (Event.current.type == EventType.MouseDown)
        {
            //记录鼠标开始位置
            touchFirst = Event.current.mousePosition;
        }
        // Only a press followed by a release counts; a mouse-up with no earlier mouse-down
        // measures from (0,0).
        if (Event.current.type == EventType.MouseUp)
        {
            //记录鼠标位置 
            touchSecond = Event.current.mousePosition;
            //计算鼠标横纵坐标差值距离，判断移动方向
            Vector2 tempVec = touchSecond - touchFirst;
            float x = tempVec.x;
            float y = tempVec.y;

            //判断主要滑动方向    
            if ((Mathf.Abs(y) >= Mathf.Abs(x) && (Mathf.Abs(y)) > slidingDistance))
            {
                if (y > 0)
                {
                    // A downward swipe has no action.
                }
                else
                {
                    Jump();
                }

            }
            else if (Mathf.Abs(x) > Mathf.Abs(y) && (Mathf.Abs(x) > slidingDistance))
            {
                if (x > 0)
                {
                    MoveRight();
                }
                else
                {
                    MoveLeft();
                }
            }
        }
    }

}

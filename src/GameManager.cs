/*
 * Creates and wires every manager at startup and serves as the global access point through the
 * static Instance. Awake stores the instance before any manager is built, since BookMgr.Inst reads
 * back through it, then adds each manager as a component on this object and calls its Inst in
 * order, with audio before UI. The object survives scene loads, and Score and Book are kept in
 * PlayerPrefs through the Load and Save pairs.
 */
using UnityEngine;
using UnityEngine.UDP;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set by ChoiceRole to the selected role prefab.
    /// </summary>
    public GameObject _curRole;
    /// <summary>
    /// 场景管理器
    /// </summary>
    public SceneMgr SceneMgr
    {
        get;
        private set;
    }
    /// <summary>
    /// 角色选择
    /// </summary>
    public RoleMgr RoleMgr
    {
        get;
        private set;
    }
    /// <summary>
    /// 角色选择展示
    /// </summary>
    public ChoiceRoleMgr ChoiceRoleMgr
    {
        get;
        private set;
    }
    /// <summary>
    /// 界面管理器
    /// </summary>
    public UIMgr UIMgr
    {
        get;
        private set;
    }
    /// <summary>
    /// 声音管理器
    /// </summary>
    public AudioMgr AudioMgr
    {
        get;
        private set;
    }
   
    /// <summary>
    /// 数学题管理器
    /// </summary>
    public MyMathMgr MyMathMgr
    {
        get;
        private set;
    }
	    /// <summary>
    /// 分数管理
    /// </summary>
    public ScoreMgr ScoreMgr
    {
        get;
        private set;
    }

	    /// <summary>
    /// 查询管理
    /// </summary>
    public BookMgr BookMgr
    {
        get;
        private set;
    }
	
	/// <summary>
	/// 特效管理器
	/// </summary>
	public EffectMgr EffectMgr
	{
		get;
		private set;
	}

    private static GameManager Inst;
    public static GameManager Instance
    {
        get
        {
            return Inst;
        }
    }
    /// <summary>
    /// 游戏启动管理器
    /// </summary>
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
        Inst = this;
        this.SceneMgr = this.gameObject.AddComponent<SceneMgr>();
        Instance.SceneMgr.StartLoadRoleScene();
        // Plays Start.mp4 full screen on a black background with no on-screen controls.
        Handheld.PlayFullScreenMovie("Start.mp4", Color.black, FullScreenMovieControlMode.Hidden);
        // Starts the Unity Distribution Portal store service; InitListener only logs the result.
        StoreService.Initialize(new InitListener());
        this.ScoreMgr = gameObject.AddComponent<ScoreMgr>();
        this.ScoreMgr.Inst();
        this.BookMgr = gameObject.AddComponent<BookMgr>();
        this.BookMgr.Inst();
        this.EffectMgr = gameObject.AddComponent<EffectMgr>();
        this.EffectMgr.Inst();
        RoleChoice();
        InstMath();
        InstAudio();
        // Score and Book are read again from PlayerPrefs after every manager exists, and both
        // events are then raised so listeners show the stored values.
        this.ScoreMgr._Score=LoadScore();
        this.BookMgr._Book=LoadBook();
        InstUI();

        EventScore.RaiseScoreChange();

        EventBook.RaiseBookChange();
    }

    private void InstMath()
    {
        this.MyMathMgr = gameObject.AddComponent<MyMathMgr>();
        this.MyMathMgr.Inst();
    }
    private void RoleChoice()
    {
        this.RoleMgr = gameObject.AddComponent<RoleMgr>();
        this.RoleMgr.Inst();
        this.ChoiceRoleMgr = gameObject.AddComponent<ChoiceRoleMgr>();
        this.ChoiceRoleMgr.Inst();
        this.ChoiceRoleMgr.BuildShowChoice();
    }
    private void InstUI()
    {
        this.UIMgr = gameObject.AddComponent<UIMgr>();
        this.UIMgr.Inst();
        // All four screens are opened at startup with the same two flags false.
        this.UIMgr.OpenUI("ChoiceRoleUI",false,false);
        this.UIMgr.OpenUI("ScoreUI",false,false);
        this.UIMgr.OpenUI("BookUI",false,false);
        this.UIMgr.OpenUI("AboutUI",false,false);
    }
    private void InstAudio()
    {
        this.AudioMgr = gameObject.AddComponent<AudioMgr>();
        this.AudioMgr.Inst();
        // Starts the selection music on the music source at volume 0.3.
        this.AudioMgr.PlayAudio(AudioMgr.choice_bgm , this.AudioMgr._BgMusicAud_p , 0.3f);
    }

    public int LoadScore()
	{
		// A missing key is first written as 0, so the first run reads 0.
		if(PlayerPrefs.HasKey("Score") == false)
			PlayerPrefs.SetInt("Score" , 0);
		return  PlayerPrefs.GetInt("Score");
	}
	public void SaveScoreData()
	{
		PlayerPrefs.SetInt("Score" , this.ScoreMgr._Score);
		// PlayerPrefs.Save writes pending values to storage right away rather than only on quit.
		PlayerPrefs.Save();
	}
	public int LoadBook()
	{
		if(PlayerPrefs.HasKey("Book") == false)
			PlayerPrefs.SetInt("Book" , 0);
		return  PlayerPrefs.GetInt("Book");
	}
	public void SaveBookData()
	{
		PlayerPrefs.SetInt("Book" , this.BookMgr._Book);
		PlayerPrefs.Save();
	}

    private void Update()
    {
    }
}

/*
 * Loads eight named clips from Resources/Audio into a table and plays them on one of two
 * AudioSources: a music source found on the child MainAudio_BGM and an effect source added to the
 * child SubAudio. Inst must run first; before it the two getters return null and no name is found.
 * Callers pass a name constant and the source to play it on.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 音效管理
/// </summary>
public class AudioMgr : MonoBehaviour
{
    public AudioSource _BgMusicAud_p
    {
        get
        {
            return _BgMusicAud;
        }
    }

    public AudioSource _subAudioS_p
    {
        get
        {
            return _subAudioS;
        }
    }
    #region 声音文件字符定义
    /// <summary>
    /// Each value is both the table key and the file name under Resources/Audio.
    /// </summary>
    public const string choice_bgm = "choice_bgm";
    public const string Score = "Score";
    public const string Play_Jump = "Player_Jump";
    public const string GameStart_bgm = "GameStart_bgm";
    public const string Switch = "Switch";
    public const string OpenBook = "OpenBook";
    public const string Error = "Error";
    public const string Right = "Right";

    #endregion

    private AudioSource _BgMusicAud;

    private AudioSource _subAudioS;

    private Dictionary<string, AudioClip> _Audios = new Dictionary<string, AudioClip>();

    private AudioClip _tempClip;

    public void Inst()
    {
        // Expects an AudioSource already on MainAudio_BGM, while SubAudio gets a new one on every
        // Inst call.
        _BgMusicAud = transform.Find("MainAudio_BGM").gameObject.GetComponent<AudioSource>();

        _subAudioS = transform.Find("SubAudio").gameObject.AddComponent<AudioSource>();

        LoadAudioRes();
    }

    private void LoadAudioRes()
    {
        _Audios.Clear();
        // A missing file loads as null but is still stored, so its name still counts as found.
        _tempClip = Resources.Load(string.Format("{0}{1}", "Audio/", choice_bgm)) as AudioClip;
		_Audios.Add(choice_bgm, _tempClip);
        _tempClip = Resources.Load(string.Format("{0}{1}", "Audio/", Score)) as AudioClip;
		_Audios.Add(Score, _tempClip);
        _tempClip = Resources.Load(string.Format("{0}{1}", "Audio/", Play_Jump)) as AudioClip;
		_Audios.Add(Play_Jump, _tempClip);
        _tempClip = Resources.Load(string.Format("{0}{1}", "Audio/", GameStart_bgm)) as AudioClip;
		_Audios.Add(GameStart_bgm, _tempClip);
        _tempClip = Resources.Load(string.Format("{0}{1}", "Audio/", Switch)) as AudioClip;
        _Audios.Add(Switch, _tempClip);
        _tempClip = Resources.Load(string.Format("{0}{1}", "Audio/", OpenBook)) as AudioClip;
        _Audios.Add(OpenBook, _tempClip);
        _tempClip = Resources.Load(string.Format("{0}{1}", "Audio/", Error)) as AudioClip;
        _Audios.Add(Error, _tempClip);
        _tempClip = Resources.Load(string.Format("{0}{1}", "Audio/", Right)) as AudioClip;
        _Audios.Add(Right, _tempClip);
    }

    /// <summary>
    /// 播放声音
    /// </summary>
    public  void PlayAudio(string acName,AudioSource audioSource,float vol)
    {
        if (_Audios.ContainsKey(acName))
		{
            // Replaces the source's clip and restarts it; the volume is set just after Play.
            audioSource.clip = _Audios[acName];
			audioSource.Play();
            audioSource.volume=vol;
        }
		else
		{
			Debug.Log("no find music");
		}
    }


	/// <summary>
	/// 停止声音
	/// </summary>
	public void StopAudio(string acName,AudioSource audioSource)
	{
		// Only the name's presence is checked; the source stops whatever clip it is playing.
		if (_Audios.ContainsKey(acName))
		{
			audioSource.Stop();
		}
		else
		{
			Debug.Log("no find music");
		}
	}
}

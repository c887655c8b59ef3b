/*
 * A quiz panel that, once built, picks a random question id and fills in the title, the three
 * option labels and the stored answer letter from MyMathMgr. On each frame while the panel sits at
 * local y 0, it checks its three toggles. A toggle that matches the answer letter plays the right
 * sound and effect, adds one book, raises BookChange and swaps this panel for RightUI. A wrong
 * toggle pushes the role back 1.5 units along z, plays the strike effects and the error sound,
 * takes one book away and swaps to ErrorUI.
 */
using UnityEngine;
using UnityEngine.UI;


public class MathUI : UIBase
{
    private Text _title;
    private Text _options_a;
    private Text _options_b;
    private Text _options_c;
    private Toggle _toggle_a;
    private Toggle _toggle_b;
    private Toggle _toggle_c;

    /// <summary>
    /// The spawned role captured at build time; only the wrong-answer branches move it.
    /// </summary>
    private GameObject _role;
    /// <summary>
    /// The answer letter read from column 5, compared against "a", "b" and "c".
    /// </summary>
    private string _rightanswer;
    /// <summary>
    /// Not used.
    /// </summary>
    private int _right;
    /// <summary>
    /// The text fields must be found before RandomID runs, because ShowMath writes into them; the
    /// toggles are looked up afterwards since only Update reads them.
    /// </summary>
    protected override void InstUI()
    {
        _title = transform.Find("Title_Text").GetComponent<Text>();
        _options_a = transform.Find("Options/Toggle_a/A_Text").GetComponent<Text>();
        _options_b = transform.Find("Options/Toggle_b/B_Text").GetComponent<Text>();
        _options_c = transform.Find("Options/Toggle_c/C_Text").GetComponent<Text>();
        RandomID();
        _toggle_a = transform.Find("Options/Toggle_a").GetComponent<Toggle>();
        _toggle_b = transform.Find("Options/Toggle_b").GetComponent<Toggle>();
        _toggle_c = transform.Find("Options/Toggle_c").GetComponent<Toggle>();
        _role = GameManager.Instance.RoleMgr.GetRole();
    }

    protected override void AddEventListener()
    {
    }

    protected override void Dispose()
    {
        _title = null;
        _options_a = null;
        _options_b = null;
        _options_c = null;
        _toggle_a = null;
        _toggle_b = null;
        _toggle_c = null;
    }

    protected override void RemoveEventListener()
    {
    }

    /// <summary>
    /// Reads five columns for one id: column 1 is the question title, columns 2 to 4 are the labels
    /// for options a, b and c, and column 5 is the right answer letter.
    /// </summary>
    private void ShowMath(int id)
    {
        _title.text = GameManager.Instance.MyMathMgr.GetMathTitle(id, 1);
        _options_a.text = GameManager.Instance.MyMathMgr.GetMathTitle(id, 2);
        _options_b.text = GameManager.Instance.MyMathMgr.GetMathTitle(id, 3);
        _options_c.text = GameManager.Instance.MyMathMgr.GetMathTitle(id, 4);

        _rightanswer = GameManager.Instance.MyMathMgr.GetMathTitle(id, 5);

    }

    /// <summary>
    /// With int arguments Random.Range excludes its upper bound, so the ids run from 1001 to 1109
    /// inclusive, giving 109 possible questions.
    /// </summary>
    private void RandomID()
    {
        ShowMath(Random.Range(1001, 1110));
    }

    private void Update()
    {
        // The UI manager hides a panel by moving it to local y -3000, so answers are not checked
        // while this panel is out of view.
        if(transform.localPosition.y!=0)
            return;
        // A touch on the screen also enters this block, but only a toggle that is on leads to any
        // action; toggles are tested in the order a, b, c, so if more than one is on, only the
        // first counts.
        if (_toggle_a.isOn || Input.touchCount>0 || _toggle_b.isOn || _toggle_c.isOn )
        {
            if (_toggle_a.isOn)
            {
                if (_rightanswer == "a")
                {
                    // The time scale is set back to 1 before the feedback panel opens, because
                    // that panel's one-second Invoke is scaled and would not fire while the scale
                    // is zero.
                    Time.timeScale = 1;
                    GameManager.Instance.AudioMgr.PlayAudio(AudioMgr.Right, GameManager.Instance.AudioMgr._subAudioS_p, 0.4f);
                    GameManager.Instance.EffectMgr.BuildEffect("RightEff", new Vector3(0,2,0));
                    // Adds one to the book count, then raises BookChange so that BookUI redraws
                    // the new value.
                    GameManager.Instance.BookMgr._Book = GameManager.Instance.BookMgr._Book + 1;
                    EventBook.RaiseBookChange();
                    GameManager.Instance.UIMgr.DestroyUI("MathUI");
                    GameManager.Instance.UIMgr.OpenUI("RightUI",false);
                }
                else
                {
                    Time.timeScale = 1;
                    // Moves the role 1.5 units back along world z, for example from z 10 to z 8.5,
                    // leaving x and y unchanged.
                    _role.transform.position = new Vector3(_role.transform.position.x,
                        _role.transform.position.y,_role.transform.position.z - 1.5f);
                    GameManager.Instance.EffectMgr.BuildEffect("StrikeEff", Vector3.zero);
                    GameManager.Instance.EffectMgr.BuildEffect("LightningEff", Vector3.zero);
                    GameManager.Instance.AudioMgr.PlayAudio(AudioMgr.Error, GameManager.Instance.AudioMgr._subAudioS_p, 0.6f);
                    GameManager.Instance.UIMgr.DestroyUI("MathUI");
                    // No lower bound is applied, so the book count can drop below zero.
                    GameManager.Instance.BookMgr._Book = GameManager.Instance.BookMgr._Book - 1;
                    EventBook.RaiseBookChange();
                    GameManager.Instance.UIMgr.OpenUI("ErrorUI",false);
                }
            }else if (_toggle_b.isOn)
            {
                if (_rightanswer == "b")
                {
                    Time.timeScale = 1;
                    GameManager.Instance.AudioMgr.PlayAudio(AudioMgr.Right, GameManager.Instance.AudioMgr._subAudioS_p, 0.4f);
                    GameManager.Instance.EffectMgr.BuildEffect("RightEff", new Vector3(0, 2, 0));
                    GameManager.Instance.UIMgr.DestroyUI("MathUI");
                    GameManager.Instance.BookMgr._Book = GameManager.Instance.BookMgr._Book + 1;
                    EventBook.RaiseBookChange();
                    GameManager.Instance.UIMgr.OpenUI("RightUI", false);
                }
                else
                {
                    Time.timeScale = 1;
                    _role.transform.position = new Vector3(_role.transform.position.x,
                        _role.transform.position.y, _role.transform.position.z - 1.5f);
                    GameManager.Instance.EffectMgr.BuildEffect("StrikeEff", Vector3.zero);
                    GameManager.Instance.EffectMgr.BuildEffect("LightningEff", Vector3.zero);
                    GameManager.Instance.AudioMgr.PlayAudio(AudioMgr.Error, GameManager.Instance.AudioMgr._subAudioS_p, 0.6f);
                    GameManager.Instance.UIMgr.DestroyUI("MathUI");
                    GameManager.Instance.BookMgr._Book = GameManager.Instance.BookMgr._Book - 1;
                    EventBook.RaiseBookChange();
                    GameManager.Instance.UIMgr.OpenUI("ErrorUI", false);
                }

            }else if (_toggle_c.isOn)
            {
                if (_rightanswer == "c")
                {
                    Time.timeScale = 1;
                    GameManager.Instance.AudioMgr.PlayAudio(AudioMgr.Right, GameManager.Instance.AudioMgr._subAudioS_p, 0.4f);
                    GameManager.Instance.EffectMgr.BuildEffect("RightEff", new Vector3(0, 2, 0));
                    GameManager.Instance.UIMgr.DestroyUI("MathUI");
                    GameManager.Instance.BookMgr._Book = GameManager.Instance.BookMgr._Book + 1;
                    EventBook.RaiseBookChange();
                    GameManager.Instance.UIMgr.OpenUI("RightUI", false);
                }
                else
                {
                    Time.timeScale = 1;
                    _role.transform.position = new Vector3(_role.transform.position.x,
                        _role.transform.position.y, _role.transform.position.z - 1.5f);
                    GameManager.Instance.EffectMgr.BuildEffect("StrikeEff", Vector3.zero);
                    GameManager.Instance.EffectMgr.BuildEffect("LightningEff", Vector3.zero);
                    GameManager.Instance.AudioMgr.PlayAudio(AudioMgr.Error, GameManager.Instance.AudioMgr._subAudioS_p, 0.6f);
                    // In this branch ErrorUI opens before MathUI is destroyed, the reverse of the
                    // order used in the other wrong-answer branches; both orders leave the modal
                    // hidden.
                    GameManager.Instance.BookMgr._Book = GameManager.Instance.BookMgr._Book - 1;
                    EventBook.RaiseBookChange();
                    GameManager.Instance.UIMgr.OpenUI("ErrorUI", false);
                    GameManager.Instance.UIMgr.DestroyUI("MathUI");

                }
            }

        }
    }
}

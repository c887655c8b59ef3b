/*
 * Runs the role-selection carousel: Awake turns the saved score into a count of unlocked roles,
 * Start instantiates that many prefabs under RoleParent, and the next and back buttons move the
 * one visible role around them. Each change writes the chosen prefab to GameManager._curRole, and
 * the OK button saves the index to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChoiceRole : MonoBehaviour
{
    public GameObject[] characterPrefabs;
    private GameObject[] characterGameObjects;
    private int selectedIndex;
    private int length;
    private Transform _parent;
    private int _tempScore;
    /// <summary>
    /// Count of unlocked roles; a score of 100 or less leaves this starting value in place.
    /// </summary>
    public int _tempChoice = 21;
    private void Awake()
    {
        _tempScore=GameManager.Instance.LoadScore();
        UpdateRole();
    }
    void Start()
    {
        _parent=transform.Find("RoleParent");
        GetRole();
    }
    void GetRole()
    {
        // length is fixed here, so later UpdateRole calls change _tempChoice but not how many
        // roles are cycled; characterPrefabs needs at least length entries.
        length=_tempChoice;
        characterGameObjects = new GameObject[length];
        for (int i = 0; i < length; i++)
        {
            characterGameObjects[i] = Instantiate(characterPrefabs[i],_parent);
        }
        UpdateCharacterShow();
    }

    void UpdateCharacterShow()
    {
        characterGameObjects[selectedIndex].SetActive(true);

        for(int i=0;i<length;i++)
        {
            if(i!=selectedIndex)
            {
                characterGameObjects[i].SetActive(false);
            }
        }

        // Stores the prefab, not the shown instance.
        GameManager.Instance._curRole=characterPrefabs[selectedIndex];
    }
    public int GetNum()
    {
        return _tempChoice;
    }
    /// <summary>
    /// Each threshold passed overwrites the last, so the highest one wins: a score of 250 passes
    /// 100 and 200 and gives 5, and 1650 gives 20, as 19 is never set.
    /// </summary>
    void UpdateRole()
    {
        if(_tempScore > 100)
        {
            _tempChoice=4;
        }

        if(_tempScore > 200)
        {
            _tempChoice=5;
        }
        if(_tempScore > 300)
        {
            _tempChoice=6;
        }
        if(_tempScore > 400)
        {
            _tempChoice=7;
        }
        if(_tempScore > 500)
        {
            _tempChoice=8;
        }
        if(_tempScore > 600)
        {
            _tempChoice=9;
        }
        if(_tempScore > 700)
        {
            _tempChoice=10;
        }
        if(_tempScore > 800)
        {
            _tempChoice=11;
        }
        if(_tempScore > 900)
        {
            _tempChoice=12;
        }
        if(_tempScore > 1000)
        {
            _tempChoice=13;
        }
        if(_tempScore > 1100)
        {
            _tempChoice=14;
        }
        if(_tempScore > 1200)
        {
            _tempChoice=15;
        }
        if(_tempScore > 1300)
        {
            _tempChoice=16;
        }
        if(_tempScore > 1400)
        {
            _tempChoice=17;
        }
        if(_tempScore > 1500)
        {
            _tempChoice=18;
        }
        if(_tempScore > 1600)
        {
            _tempChoice=20;
        }
        if(_tempScore > 1700)
        {
            _tempChoice=21;
        }
    }
    public void ShowRoleNext()
    {
        _tempScore=GameManager.Instance.ScoreMgr._Score;
        UpdateRole();
        GameManager.Instance.AudioMgr.PlayAudio(AudioMgr.Switch,GameManager.Instance.AudioMgr._subAudioS_p,0.3f);
        selectedIndex++;
        // Wraps forward, e.g. with length 5 index 4 becomes 5 % 5 = 0.
        selectedIndex %=length;
        Debug.Log(selectedIndex);
        UpdateCharacterShow();
    }
    public void ShowRoleBack()
    {
        _tempScore=GameManager.Instance.ScoreMgr._Score;
        UpdateRole();
        GameManager.Instance.AudioMgr.PlayAudio(AudioMgr.Switch,GameManager.Instance.AudioMgr._subAudioS_p,0.3f);
        selectedIndex--;
        // Wraps backward from the first role to the last.
        if(selectedIndex == -1)
        {
            selectedIndex=length-1;
        }
        UpdateCharacterShow();
    }
    public void OnOkButtonClick()
    {
        PlayerPrefs.SetInt("SelectedCharacterIndex", selectedIndex);
    }
}

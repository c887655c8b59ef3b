using UnityEngine;
using UnityEngine.UI;

public class StopButton : MonoBehaviour
{
    private Button _mAbout;

    private void Awake()
    {
        _mAbout=GetComponent<Button>();
    }

    void Start()
    {
        // Subscribed in Start because Awake fetches the Button first.
        _mAbout.onClick.AddListener(OpenStopUI);
    }

    private void OpenStopUI()
    {
        GameManager.Instance.UIMgr.OpenUI("StopUI",false,false);
    }
}

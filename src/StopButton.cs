/*
 * Opens the StopUI screen when the Button on the same object is clicked; Awake caches the Button
 * for Start to hook up.
 */
using UnityEngine;
using UnityEngine.UI;

public class StopButton : MonoBehaviour
{
    private Button _stopButton;

    private void Awake()
    {
        _stopButton=GetComponent<Button>();
    }

    void Start()
    {
        _stopButton.onClick.AddListener(OpenStopUI);
    }

    private void OpenStopUI()
    {
        GameManager.Instance.UIMgr.OpenUI("StopUI",false,false);
    }
}

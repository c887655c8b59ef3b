/*
 * Receives the result of the UDP store initialization and logs success or the failure message.
 */
using UnityEngine;
using UnityEngine.UDP;

public class InitListener : IInitListener
{
    public void OnInitialized(UserInfo userInfo)
    {
        Debug.Log("Initialization succeeded");
    }

    public void OnInitializeFailed(string message)
    {	
        Debug.Log("Initialization failed: " + message);
    }
}

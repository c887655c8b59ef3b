/*
 * Loads two scenes asynchronously in coroutines with activation held back, and each coroutine
 * waits one frame before it starts. The level load sets IsOk once progress reaches 0.9, Unity's
 * ready point while activation is blocked, and then waits for SceneOK to allow activation. The
 * role-choice load sets Role_OK and lets its scene activate as soon as it is ready.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneMgr : MonoBehaviour
{
    private AsyncOperation asyncRole;
    public bool IsOk;
    public bool Role_OK;
    public void StartLoadRoleScene()
    {
        StartCoroutine("LoadRoleScene");
    }

    IEnumerator LoadRoleScene()
    {
        yield return null;
        asyncRole = SceneManager.LoadSceneAsync("Role of choice");
        asyncRole.allowSceneActivation = false;
        while (!asyncRole.isDone)
        {
            if (asyncRole.progress >= 0.9f)
            {
                Role_OK = true;
                asyncRole.allowSceneActivation = true;

            }
            yield return null;
        }
    }

    private AsyncOperation async;

    public void StartLoadScene()
    {
        StartCoroutine("LoadScene");
    }

    public void SceneOK()
    {
        // async is only assigned one frame after StartLoadScene, so SceneOK must not be called
        // before that.
        async.allowSceneActivation = true;
        this.StopCoroutine("LoadScene");
    }

    IEnumerator LoadScene ()
    {
        yield return null;
        async = SceneManager.LoadSceneAsync("Game level01");
        async.allowSceneActivation = false;
        while (!async.isDone)
        {
            if (async.progress >= 0.9f)
            {
                IsOk = true;
            }
            yield return null;
        }
    }
}

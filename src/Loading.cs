/*
 * Loads the scene Game level01 in the background while a slider shows progress, and activates it
 * only once the bar is full.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    AsyncOperation async;
    public Slider m_pProgress;
    private int progress;

    void Start()
    {
       StartCoroutine(LoadScenes());
    }

    IEnumerator LoadScenes()
    {
        int nDisPlayProgress = 0;
        async = SceneManager.LoadSceneAsync("Game level01");
        // With activation held back Unity stops progress at 0.9, so the first loop ends there.
        async.allowSceneActivation = false;      
        while (async.progress < 0.9f)
        {
            progress = (int)(async.progress * 100);
            // The shown value climbs one percent per frame toward the real one, e.g. 0 to 45 over
            // 45 frames at progress 0.45.
            while (nDisPlayProgress < progress)
            {
                ++nDisPlayProgress;
                m_pProgress.value = nDisPlayProgress / 100.0f;
                yield return new WaitForEndOfFrame();
            }
            yield return null;
        }
        progress = 100;
        while (nDisPlayProgress < progress)
        {
            ++nDisPlayProgress;
            m_pProgress.value = nDisPlayProgress / 100.0f;
            yield return new WaitForEndOfFrame();
        } 
        async.allowSceneActivation = true;
    }
}

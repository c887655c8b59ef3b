// Stand-in for the Unity engine: scene loading, and plain stand-ins for the ad service and the store.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation = true;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Scenes are not written: a load rises to 0.9 over a few frames, and activates, in the order
    /// asked, once allowed; the old scene's objects go and the host is told the name.
    /// </summary>
    public static class SceneManager
    {
        internal static readonly List<(string name, AsyncOperation op)> loading = new List<(string, AsyncOperation)>();

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            loading.Add((sceneName, op));
            return op;
        }

        internal static void Advance()
        {
            foreach (var (_, op) in loading) op.progress = System.Math.Min(0.9f, op.progress + 0.1f);
            while (loading.Count > 0 && loading[0].op.allowSceneActivation && loading[0].op.progress >= 0.9f)
            {
                var (name, op) = loading[0];
                loading.RemoveAt(0);
                op.progress = 1;
                op.isDone = true;
                Engine.OnSceneActivated(name);
            }
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public interface IUnityAdsListener
    {
        void OnUnityAdsReady(string placementId);
        void OnUnityAdsDidError(string message);
        void OnUnityAdsDidStart(string placementId);
        void OnUnityAdsDidFinish(string placementId, ShowResult showResult);
    }

    /// <summary>No ad is shown on this machine: a shown ad reports Skipped.</summary>
    public static class Advertisement
    {
        static readonly List<IUnityAdsListener> listeners = new List<IUnityAdsListener>();
        static readonly HashSet<string> asked = new HashSet<string>();
        static bool initialized;

        /// <summary>Host entry point for tests alone: what the next shown ad reports.</summary>
        public static ShowResult ResultForTests = ShowResult.Skipped;

        public static bool IsReady(string placementId)
        {
            asked.Add(placementId);
            return initialized;
        }

        public static void AddListener(IUnityAdsListener listener) => listeners.Add(listener);

        public static void RemoveListener(IUnityAdsListener listener) => listeners.Remove(listener);

        public static void Initialize(string gameId, bool testMode)
        {
            initialized = true;
            foreach (var id in asked) listeners.ToList().ForEach(l => l.OnUnityAdsReady(id));
        }

        public static void Show(string placementId)
        {
            var result = ResultForTests;
            ResultForTests = ShowResult.Skipped;
            Engine.Log($"[ads] {placementId} shown: {result}");
            listeners.ToList().ForEach(l => l.OnUnityAdsDidStart(placementId));
            listeners.ToList().ForEach(l => l.OnUnityAdsDidFinish(placementId, result));
        }

        internal static void Reset()
        {
            listeners.Clear();
            asked.Clear();
            initialized = false;
            ResultForTests = ShowResult.Skipped;
        }
    }
}

namespace UnityEngine.UDP
{
    public class UserInfo { }

    public interface IInitListener
    {
        void OnInitialized(UserInfo userInfo);
        void OnInitializeFailed(string message);
    }

    /// <summary>No store is on this machine: initialising always fails.</summary>
    public static class StoreService
    {
        public static void Initialize(IInitListener listener) => listener.OnInitializeFailed("no store is on this machine");
    }
}

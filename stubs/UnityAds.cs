// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): an ad service, so no ad is shown. It
// is ready once initialized, and Show answers at once with the result that a test or the host set.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        /// <summary>What the next ad shown answers; Finished unless a test or the host sets it.</summary>
        public static ShowResult nextResult = ShowResult.Finished;
        public static string gameId { get; private set; }
        public static bool isInitialized { get; private set; }
        public static bool isShowing { get; private set; }
        public static bool isSupported { get { return true; } }
        public static bool testMode { get; private set; }

        public static void Initialize(string appId, bool inTestMode)
        {
            gameId = appId;
            testMode = inTestMode;
            isInitialized = true;
        }

        public static bool IsReady(string placementId) { return isInitialized && !isShowing; }

        public static void Show(string placementId, ShowOptions options)
        {
            isShowing = true;
            try { if (options != null && options.resultCallback != null) options.resultCallback(nextResult); }
            finally { isShowing = false; }
        }
    }
}

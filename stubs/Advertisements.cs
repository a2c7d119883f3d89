// Stand-in for rewarded ads (UnityEngine.Advertisements), an ad service: ready once initialized,
// and a shown ad is watched to the end. A test's own call may set readyForTests to false, and then
// no ad can be shown.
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
        public static bool readyForTests = true;

        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId) { isInitialized = true; }

        public static bool IsReady(string placementId) => isInitialized && readyForTests;

        public static void Show(string placementId, ShowOptions options)
        {
            options.resultCallback(IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}

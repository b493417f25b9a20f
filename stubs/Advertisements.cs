// A plain stand-in for the Unity Ads SDK (UnityEngine.Advertisements), not the SDK itself: a video is
// ready once the SDK is initialized, and the viewer always watches it to the end.
using System;

namespace UnityEngine.Advertisements {

    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement {
        static bool initialized;

        public static void Initialize(string gameId) { initialized = true; }

        public static bool IsReady(string placementId) { return initialized; }

        public static void Show(string placementId, ShowOptions showOptions) {
            Console.WriteLine("[unityads] video " + placementId);
            showOptions.resultCallback(ShowResult.Finished);
        }
    }
}

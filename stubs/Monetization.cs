// Plain stand-in for Unity's ad service (UnityEngine.Monetization): no ad is fetched or shown; a shown
// video stands for one watched to its end. A test may set isSupported to stand for a platform without ads.
using System;

namespace UnityEngine.Monetization
{
    public enum ShowResult { Finished, Skipped, Failed }

    public class ShowAdCallbacks
    {
        public Action<ShowResult> finishCallback;
    }

    public class PlacementContent { }

    public class ShowAdPlacementContent : PlacementContent
    {
        public void Show(ShowAdCallbacks callbacks)
        {
            Debug.Log("Ad: video watched to its end");
            callbacks.finishCallback(ShowResult.Finished);
        }
    }

    public static class Monetization
    {
        static bool initialized;

        public static bool isSupported = true;

        public static void Initialize(string gameId, bool testMode) => initialized = true;

        public static PlacementContent GetPlacementContent(string placementId) => isSupported && initialized ? new ShowAdPlacementContent() : null;
    }
}

// Stand-in of the Unity Ads package (UnityEngine.Advertisements): no ad is fetched or shown. It says
// through Debug.Log what it was asked; placements are ready once initialised, and a shown ad reports
// Finished.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId, bool testMode)
        {
            Debug.Log("Advertisement.Initialize: " + gameId + ", test mode " + testMode);
            initialized = true;
        }

        public static bool IsReady(string placementId)
        {
            return initialized;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Advertisement.Show: " + (placementId ?? "default"));
            if (showOptions != null && showOptions.resultCallback != null)
                showOptions.resultCallback(ShowResult.Finished);
        }
    }
}

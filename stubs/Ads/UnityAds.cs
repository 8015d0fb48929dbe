// Stand-in for Unity Ads (namespace UnityEngine.Advertisements), initialised by the engine's ads
// service as on the device: placements served by AdNetworkStandIn (network UnityAds). Only what the
// game calls.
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
        public static bool isSupported
        {
            get { return true; }
        }

        public static bool isShowing { get; private set; }

        /// <summary>The service keeps each placement fetched; it is ready while its network fills.</summary>
        public static bool IsReady(string placementId)
        {
            return !isShowing && AdNetworkStandIn.FillsFor(AdNetworkStandIn.Network.UnityAds, placementId);
        }

        public static void Show(string placementId)
        {
            Show(placementId, null);
        }

        /// <summary>A ready placement is watched to its end on the next frame (Finished); else Failed.</summary>
        public static void Show(string placementId, ShowOptions showOptions)
        {
            bool ready = IsReady(placementId);
            if (ready)
            {
                isShowing = true;
                AdNetworkStandIn.Note("unityads video show " + placementId);
            }
            AdNetworkStandIn.Later(() =>
            {
                if (ready)
                {
                    isShowing = false;
                }
                if (showOptions != null && showOptions.resultCallback != null)
                {
                    showOptions.resultCallback(ready ? ShowResult.Finished : ShowResult.Failed);
                }
            });
        }
    }
}

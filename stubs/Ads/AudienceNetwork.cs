// Stand-in for the Audience Network plugin (namespace AudienceNetwork): interstitial and rewarded
// video served by AdNetworkStandIn (network AudienceNetwork). Only what the game calls.
using System;
using UnityEngine;

namespace AudienceNetwork
{
    public delegate void FBRewardedVideoAdBridgeCallback();

    public delegate void FBRewardedVideoAdBridgeErrorCallback(string error);

    public class InterstitialAd
    {
        public Action InterstitialAdDidLoad;
        public Action<string> InterstitialAdDidFailWithError;
        public Action InterstitialAdWillLogImpression;
        public Action InterstitialAdDidClick;
        public Action InterstitialAdDidClose;

        private GameObject gameObject;
        private bool loaded;
        private bool disposed;

        public InterstitialAd(string placementId)
        {
            PlacementId = placementId;
        }

        public string PlacementId { get; private set; }

        /// <summary>The object the callbacks are posted through; kept only.</summary>
        public void Register(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public void LoadAd()
        {
            // The answer comes on the next frame from AdNetworkStandIn's fill switches, with no
            // request sent, unlike the plugin, which fetches over the network and answers whenever
            // that finishes.
            AdNetworkStandIn.Load(AdNetworkStandIn.Network.AudienceNetwork, PlacementId, () =>
            {
                if (disposed)
                {
                    return;
                }
                loaded = true;
                if (InterstitialAdDidLoad != null)
                {
                    InterstitialAdDidLoad();
                }
            }, error =>
            {
                if (!disposed && InterstitialAdDidFailWithError != null)
                {
                    InterstitialAdDidFailWithError(error);
                }
            });
        }

        /// <summary>False when nothing is loaded; else the ad shows and the player closes it on the next frame.</summary>
        public bool Show()
        {
            if (!loaded || disposed)
            {
                return false;
            }
            loaded = false;
            AdNetworkStandIn.Note("fb interstitial show " + PlacementId);
            AdNetworkStandIn.Later(() =>
            {
                if (disposed)
                {
                    return;
                }
                if (InterstitialAdWillLogImpression != null)
                {
                    InterstitialAdWillLogImpression();
                }
                if (InterstitialAdDidClose != null)
                {
                    InterstitialAdDidClose();
                }
            });
            return true;
        }

        public void Dispose()
        {
            // Dispose only sets flags here, so an answer already queued drops itself, whereas the
            // plugin also releases its native ad.
            disposed = true;
            loaded = false;
        }
    }

    public class RewardedVideoAd
    {
        public FBRewardedVideoAdBridgeCallback RewardedVideoAdDidLoad;
        public FBRewardedVideoAdBridgeErrorCallback RewardedVideoAdDidFailWithError;
        public FBRewardedVideoAdBridgeCallback RewardedVideoAdWillLogImpression;
        public FBRewardedVideoAdBridgeCallback RewardedVideoAdDidClick;
        /// <summary>The video was watched to its end.</summary>
        public FBRewardedVideoAdBridgeCallback RewardedVideoAdComplete;
        /// <summary>The reward was confirmed; this stand-in confirms every video watched to its end.</summary>
        public FBRewardedVideoAdBridgeCallback RewardedVideoAdDidSucceed;
        public FBRewardedVideoAdBridgeCallback RewardedVideoAdDidClose;
        public FBRewardedVideoAdBridgeCallback RewardedVideoAdActivityDestroyed;

        private GameObject gameObject;
        private bool loaded;
        private bool disposed;

        public RewardedVideoAd(string placementId)
        {
            PlacementId = placementId;
        }

        public string PlacementId { get; private set; }

        /// <summary>The load callback under the lower-case name the game also uses.</summary>
        public FBRewardedVideoAdBridgeCallback rewardedVideoAdDidLoad
        {
            get { return RewardedVideoAdDidLoad; }
            set { RewardedVideoAdDidLoad = value; }
        }

        /// <summary>The object the callbacks are posted through; kept only.</summary>
        public void Register(GameObject gameObject)
        {
            this.gameObject = gameObject;
        }

        public void LoadAd()
        {
            AdNetworkStandIn.Load(AdNetworkStandIn.Network.AudienceNetwork, PlacementId, () =>
            {
                if (disposed)
                {
                    return;
                }
                loaded = true;
                if (RewardedVideoAdDidLoad != null)
                {
                    RewardedVideoAdDidLoad();
                }
            }, error =>
            {
                if (!disposed && RewardedVideoAdDidFailWithError != null)
                {
                    RewardedVideoAdDidFailWithError(error);
                }
            });
        }

        /// <summary>False when nothing is loaded; else the player watches the video to its end on the next frame.</summary>
        public bool Show()
        {
            if (!loaded || disposed)
            {
                return false;
            }
            loaded = false;
            AdNetworkStandIn.Note("fb video show " + PlacementId);
            AdNetworkStandIn.Later(() =>
            {
                FBRewardedVideoAdBridgeCallback[] steps =
                {
                    RewardedVideoAdWillLogImpression, RewardedVideoAdComplete, RewardedVideoAdDidSucceed,
                    RewardedVideoAdDidClose, RewardedVideoAdActivityDestroyed
                };
                foreach (FBRewardedVideoAdBridgeCallback step in steps)
                {
                    if (disposed)
                    {
                        return;
                    }
                    if (step != null)
                    {
                        step();
                    }
                }
            });
            return true;
        }

        public void Dispose()
        {
            disposed = true;
            loaded = false;
        }
    }
}
